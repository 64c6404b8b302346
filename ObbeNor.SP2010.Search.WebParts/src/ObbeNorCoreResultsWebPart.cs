using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Xml.XPath;
using Microsoft.Office.Server.Search.Query;
using Microsoft.Office.Server.Search.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;

namespace ObbeNor.SP2010.Search.WebParts.ObbeNorCoreResultsWebPart
{
    [ToolboxItem(false)]
    public class ObbeNorCoreResultsWebPart : CoreResultsWebPart
    {
        /// <summary>
        /// Override the method to add the CurrentUserName argument to the list parameter.
        /// </summary>
        /// <param name="argList"></param>
        protected override void ModifyXsltArgumentList(ArgumentClassWrapper argList)
        {
            // The base arguments are added first, then CurrentUserName is added with an empty
            // namespace for the results stylesheet; an anonymous visitor has no CurrentUser, so the
            // name is empty.
            base.ModifyXsltArgumentList(argList);
            string userDisplayName = SPContext.Current.Web.CurrentUser != null ? SPContext.Current.Web.CurrentUser.Name : string.Empty;
            argList.AddParameter("CurrentUserName", string.Empty, userDisplayName);
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            SharedQueryManager availQMan = SharedQueryManager.GetInstance(Page);

            QueryManager qMan = availQMan.QueryManager;

            // Only the first location list and its first location are read, so results from any
            // other search source are never listed here.
            LocationList locations = qMan[0];
            Location availLoc = locations[0];

            XPathNavigator mainNavigator = availLoc.Result.CreateNavigator();

            //Get value belonging to a tag
            XPathNodeIterator iterator = mainNavigator.Select("All_Results/Result");

            // Each result's title is appended below the standard results, and the text is
            // HTML-encoded so markup in a title shows as plain text.
            while (iterator.MoveNext())
            {
                XPathNavigator rsltNavgtr = iterator.Current;
                XPathNavigator titleNode = rsltNavgtr.SelectSingleNode("title");
                // If a result has no title element, an empty div is written instead, so every
                // result still gets exactly one line.
                string title = titleNode != null ? titleNode.Value : string.Empty;
                Controls.Add(new LiteralControl(string.Format("<div>{0}</div>", HttpUtility.HtmlEncode(title))));
            }
        }
    }
}
