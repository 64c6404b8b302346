/*
 * Shows the titles of every item in a SharePoint list as a one-column grid, using the list title
 * an editor sets on the part, or a prompt when no title is set.
 */
using Microsoft.SharePoint;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ObbeNor.SP2010.SandboxedWebPart
{
    [ToolboxItemAttribute(false)]
    public class ListOfItems : WebPart
    {
        protected GridView grid;

        #region Properties Implementation

        /// <summary>
        /// Shared scope means one title set in the editor pane applies to every user of the page.
        /// </summary>
        [WebBrowsable(true),
        Category("Data Foundation"),
        Personalizable(PersonalizationScope.Shared),
        WebDisplayName("Source list"),
        WebDescription("Title of the Source list")]
        public string SourceListTitle { get; set; }

        #endregion

        protected override void CreateChildControls()
        {
            if (!String.IsNullOrEmpty(SourceListTitle))
            {
                SPWeb oWeb = SPContext.Current.Web;

                // The list is looked up by title in the current site; a title with no matching
                // list makes this indexer throw.
                SPList source = oWeb.Lists[SourceListTitle];

                grid = new GridView();
                this.Controls.Add(grid);
                List<string> stringList = new List<string>();
                foreach (SPListItem item in source.Items)
                    stringList.Add(item.Title);

                // Binding a string list yields one column of titles; a list with no items gives a
                // grid with no rows.
                grid.DataSource = stringList;
                grid.DataBind();
            }
            else
            {
                this.Controls.Add(new LiteralControl("Please configure this Web Part"));
            }
        }
    }
}
