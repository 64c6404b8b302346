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

            // The name goes into a LiteralControl unencoded, so any markup in the display name
            // renders as HTML; CurrentUser is null for anonymous visitors, which throws here.
            var textControl = new LiteralControl(string.Format("Welcome {0}", webContext.CurrentUser.Name));
            this.Controls.Add(textControl);               
        }
    }
}
