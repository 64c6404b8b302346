// Stand-in for SharePoint's client object model as an app uses it (Microsoft.SharePoint.Client):
// a client context for a host web, whose requests the app authorizes in ExecutingWebRequest,
// and the app instance's database connection, which SharePoint gives the app that the request's
// bearer token names (Web/AppInstance: ClientId, ClientSecret, Database).
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Client
{
    public class WebRequestExecutor
    {
        internal WebRequestExecutor()
        {
            RequestHeaders = new WebHeaderCollection();
        }

        public WebHeaderCollection RequestHeaders { get; private set; }
    }

    public class WebRequestEventArgs : EventArgs
    {
        internal WebRequestEventArgs(WebRequestExecutor executor)
        {
            WebRequestExecutor = executor;
        }

        public WebRequestExecutor WebRequestExecutor { get; private set; }
    }

    public class ClientContext : IDisposable
    {
        public ClientContext(string webFullUrl)
        {
            Url = webFullUrl;
        }

        public string Url { get; private set; }

        public event EventHandler<WebRequestEventArgs> ExecutingWebRequest;

        // The headers of a request to the host web, as the app sets them.
        internal WebHeaderCollection Request()
        {
            var executor = new WebRequestExecutor();
            if (ExecutingWebRequest != null)
                ExecutingWebRequest(this, new WebRequestEventArgs(executor));
            return executor.RequestHeaders;
        }

        public void Dispose()
        {
        }
    }

    public static class AppInstance
    {
        // The database of the app that the request's token names, on the host web; the token must
        // be signed with that app's secret.
        public static void TryGetAppDatabaseConnectionDirect(ClientContext context, out SqlConnection connection, out bool sqlAzureDatabaseExists)
        {
            string[] token = (context.Request()["Authorization"] ?? "").Replace("Bearer ", "").Split('.');
            if (token.Length != 3)
                throw new UnauthorizedAccessException("The request has no app token.");
            var claims = (System.Collections.Generic.Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(Encoding.UTF8.GetString(Base64Url(token[1])));
            string clientId = ((string)claims["aud"]).Split('/')[0];
            XElement app = new SPSite(context.Url).OpenWeb().Element.Elements("AppInstance").FirstOrDefault(a => a.Get("ClientId") == clientId);
            if (app == null)
                throw new UnauthorizedAccessException("The app is not installed on " + context.Url + ".");
            using (var hmac = new HMACSHA256(Convert.FromBase64String(app.Get("ClientSecret"))))
                if (Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(token[0] + "." + token[1]))) != Convert.ToBase64String(Base64Url(token[2])))
                    throw new UnauthorizedAccessException("The app token is not valid.");
            connection = new SqlConnection(app.Get("Database"));
            sqlAzureDatabaseExists = true;
        }

        static byte[] Base64Url(string text)
        {
            text = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(text + new string('=', (4 - text.Length % 4) % 4));
        }
    }
}
