/*
 * Shows customer rows from a SQL database in a sandboxed web part, fetching them through a
 * registered full-trust proxy operation. The personalizable connection string is passed to that
 * operation in an args object. A DataSet result is bound to a new GridView. A missing connection
 * string or any other result type shows a text message instead.
 */
namespace ObbeNor.SP2010.SanboxedWebPartWithFullTrust.ShowNWindCustomers
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    using Microsoft.SharePoint.UserCode;
    using Microsoft.SharePoint.Utilities;
    using ObbeNor.SP2010.FullTrustProxy;

    [ToolboxItemAttribute(false)]
    public class ShowNWindCustomers : WebPart
    {
        /// <summary>
        /// Stays null unless the proxy call returns a DataSet.
        /// </summary>
        protected GridView gridCustomers;

        /// <summary>
        /// Gets or sets the connection string to NWind.
        /// </summary>
        [Personalizable(true)]
        [WebBrowsable(true)]
        public string SqlConnectionString { get; set; }

        protected override void CreateChildControls()
        {
            // A null or empty string skips the proxy call entirely.
            if (!string.IsNullOrEmpty(this.SqlConnectionString))
            {
                var args =
                    new RetrieveNWindCustomersArgs()
                    {
                        SqlConnectionString = this.SqlConnectionString
                    };

                // The operation is identified by the assembly full name and type full name of
                // RetrieveNWindCustomers. The as cast turns any non-DataSet result into null.
                var data =
                    SPUtility.ExecuteRegisteredProxyOperation(
                        typeof(RetrieveNWindCustomers).Assembly.FullName,
                        typeof(RetrieveNWindCustomers).FullName,
                        args) as DataSet;

                if (data != null)
                {
                    this.gridCustomers = new GridView();
                    this.Controls.Add(this.gridCustomers);

                    // Binding the DataSet shows its first table by default, since no DataMember is
                    // set.
                    this.gridCustomers.DataSource = data;
                    this.gridCustomers.DataBind();
                }
                else
                {
                    this.Controls.Add(new LiteralControl("Invalid result from remote proxy."));
                }
            }
            else
            {
                this.Controls.Add(new LiteralControl("Please configure the SQL Connection String."));
            }
        }
    }
}
