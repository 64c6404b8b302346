using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.WebControls;

namespace ObbeNor.SP2010.CustomPolicyWebPart.ShowWelcome
{
    /// <summary>
    /// Hidden from the designer toolbox.
    /// </summary>
    [ToolboxItemAttribute(false)]
    public class ShowWelcome : WebPart
    {
        protected override void CreateChildControls()
        {
            var webContext = SPControl.GetContextWeb(HttpContext.Current);

            // The display name is HTML-encoded, so markup in it shows as plain text; an anonymous
            // visitor has no CurrentUser and is welcomed without a name.
            var textControl = new LiteralControl(string.Format("Welcome {0}", webContext.CurrentUser != null ? HttpUtility.HtmlEncode(webContext.CurrentUser.Name) : string.Empty));
            this.Controls.Add(textControl);               
        }
    }
}
