// Stand-in for SharePoint's part of opening an app (appredirect.aspx?instance_id=<id>): it mints
// the context token for the farm's current user, signed with the app's client secret, and posts
// it with SPHostUrl to the app's page (Web/AppInstance: Id, ClientId, ClientSecret, AppUrl).
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Xml.Linq;
using Microsoft.SharePoint;

namespace SharePointWeb
{
    public class AppRedirectPage : Page
    {
        protected string AppUrl, AppToken, HostUrl;

        protected override void OnLoad(EventArgs e)
        {
            SPWeb web = SPContext.Current.Web;
            XElement app = web.Element.Elements("AppInstance").First(a => a.Get("Id") == Request["instance_id"]);
            AppUrl = app.Get("AppUrl");
            HostUrl = web.Url;
            string realm = FarmStore.Root.Get("Realm");
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            var claims = new
            {
                aud = app.Get("ClientId") + "/" + new Uri(AppUrl).Authority + "@" + realm,
                nbf = now,
                exp = now + 3600
            };
            string unsigned = Base64Url(Encoding.UTF8.GetBytes("{\"typ\":\"JWT\",\"alg\":\"HS256\"}")) + "." +
                Base64Url(Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(claims)));
            using (var hmac = new HMACSHA256(Convert.FromBase64String(app.Get("ClientSecret"))))
                AppToken = unsigned + "." + Base64Url(hmac.ComputeHash(Encoding.ASCII.GetBytes(unsigned)));
            base.OnLoad(e);
        }

        static string Base64Url(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
