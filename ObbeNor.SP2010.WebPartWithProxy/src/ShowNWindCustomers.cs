/*
 * Fetches customer data through a registered full-trust proxy operation and shows it in a grid,
 * using a connection string that users set on the web part. When the string is empty, or the proxy
 * returns anything other than a DataSet, a text message appears instead of the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using ObbeNor.SP2010.FullTrustProxy;
using Microsoft.SharePoint.Utilities;

namespace ObbeNor.SP2010.WebPartWithProxy
{
    [ToolboxItemAttribute(false)]
    public class ShowNWindCustomers : WebPart
    {
        protected System.Web.UI.WebControls.GridView gridCustomers;
        private string _sqlConnectionString;

        /// <summary>
        /// The value can be edited in the browser and is kept through personalization; while it is
        /// null or empty, only the configuration prompt is rendered.
        /// </summary>
        [WebBrowsable(true)]
        [Personalizable(true)]
        public string SqlConnectionString
        {
            get { return _sqlConnectionString; }
            set { _sqlConnectionString = value; }
        }

        protected override void CreateChildControls()
        {
            if(!String.IsNullOrEmpty(this.SqlConnectionString))
            {
                var args = new RetrieveNWindCustomersArgs()
                    {
                        SqlConnectionString = SqlConnectionString,
                    };

                // The proxy is found by the assembly and type names of RetrieveNWindCustomers. The
                // as cast turns any non-DataSet result into null, which leads to the error
                // message.
                var output = SPUtility.ExecuteRegisteredProxyOperation(  typeof(RetrieveNWindCustomers).Assembly.FullName,
                                                                        typeof(RetrieveNWindCustomers).FullName,
                                                                        args) as DataSet;


                if(output != null)
                {
                    this.gridCustomers = new System.Web.UI.WebControls.GridView();
                    this.Controls.Add(this.gridCustomers);
                    this.gridCustomers.DataSource = output;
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
