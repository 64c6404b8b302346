/*
 * Renders the current user's details as HTML on the page, showing how SharePoint and ASP.NET each
 * see the request. It first writes SharePoint's user name and login name, then the page
 * principal's identity name, authentication state, authentication type and the runtime types of
 * the identity and principal. When that identity is claims-based, it lists every claim. All output
 * is plain literal controls added in CreateChildControls, with string values HTML-encoded.
 */
using System;
using System.ComponentModel;
using System.Security.Principal;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.IdentityModel.Claims;
using Microsoft.IdentityModel.Tokens;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.IdentityModel;
using Microsoft.SharePoint.WebControls;

namespace ObbeNor.SP2010.AuthDemos.ShowCurrentUserWebPart
{
    /// <summary>
    /// Setting this attribute to false keeps the web part out of the designer toolbox.
    /// </summary>
    [ToolboxItemAttribute(false)]
    public class ShowCurrentUserWebPart : WebPart
    {
        protected override void CreateChildControls() {
            // CurrentUser is null when the request is anonymous, so the SharePoint user lines are
            // skipped then.
            if (SPContext.Current.Web.CurrentUser != null) {
                this.Controls.Add(new LiteralControl(string.Format("<div>SPUser.Name: {0}</div>",HttpUtility.HtmlEncode(SPContext.Current.Web.CurrentUser.Name))));
                this.Controls.Add(new LiteralControl(string.Format("<div>SPUser.LoginName: {0}</div>", HttpUtility.HtmlEncode(SPContext.Current.Web.CurrentUser.LoginName))));
            }
            if(this.Page.User != null)
            {
                // IsAuthenticated is a bool, so it is formatted directly without encoding.
                this.Controls.Add(new LiteralControl(string.Format("<div>Identity IsAuthenticated: {0}</div>", this.Page.User.Identity.IsAuthenticated)));
                this.Controls.Add(new LiteralControl(string.Format("<div>Identity.Name: {0}</div>", HttpUtility.HtmlEncode(this.Page.User.Identity.Name))));
                this.Controls.Add(new LiteralControl(string.Format("<div>Identity AuthenticationType: {0}</div>", HttpUtility.HtmlEncode(this.Page.User.Identity.AuthenticationType))));
                // Class names show which identity and principal types the authentication produced.
                this.Controls.Add(new LiteralControl(string.Format("<div>Identity Type: {0}</div>", this.Page.User.Identity.GetType().Name)));
                this.Controls.Add(new LiteralControl(string.Format("<div>Principal Type: {0}</div>", this.Page.User.GetType().Name)));
                // The as-cast yields null for identities that are not ClaimsIdentity, so the
                // claims section appears only for claims-based sign-ins.
                var identity = this.Page.User.Identity as ClaimsIdentity;
                if (identity != null)
                {
                    this.Controls.Add(new LiteralControl("<h2>Claims</h2>"));
                    foreach (Claim item in identity.Claims)
                    {
                        // Each claim becomes one div with its type, value and value type.
                        this.Controls.Add(new LiteralControl(string.Format("<div>ClaimType: {0} - ClaimValue: {1} - ClaimValueType: {2}</div>", HttpUtility.HtmlEncode(item.ClaimType), HttpUtility.HtmlEncode(item.Value), HttpUtility.HtmlEncode(item.ValueType))));
                    }
                }
            }
        }
    }
}
