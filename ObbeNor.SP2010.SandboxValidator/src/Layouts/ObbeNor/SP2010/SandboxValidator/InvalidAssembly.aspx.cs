/*
 * Shows the package and assembly names taken from the query string, HTML-encoding each so that any
 * markup in them is displayed as literal text.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;

namespace ObbeNor.SP2010.SandboxValidator.Layouts.ObbeNor.SP2010.SandboxValidator {
    public partial class InvalidAssembly : LayoutsPageBase {
        protected void Page_Load(object sender, EventArgs e) {
            assemblyName.Text = HttpUtility.HtmlEncode(Request["assembly"]);
            solutionPackageName.Text = HttpUtility.HtmlEncode(Request["package"]);
        }
    }
}
