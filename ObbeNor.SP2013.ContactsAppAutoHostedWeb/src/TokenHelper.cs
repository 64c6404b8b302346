using System;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using Microsoft.SharePoint.Client;

namespace ObbeNor.SP2013.ContactsAppAutoHostedWeb
{
    /// <summary>
    /// Reads and checks the context token that SharePoint posts to the app, and opens the host
    /// web with it.
    /// </summary>
    public static class TokenHelper
    {
        private static readonly string ClientId = ConfigurationManager.AppSettings["ClientId"];
        private static readonly string ClientSecret = ConfigurationManager.AppSettings["ClientSecret"];

        /// <summary>
        /// The context token that SharePoint posts to the app (the SPAppToken form field), or null.
        /// </summary>
        public static string GetContextTokenFromRequest(HttpRequest request)
        {
            return request.Form["SPAppToken"];
        }

        /// <summary>
        /// A client context for the host web, after the token is checked: signed with this app's
        /// client secret, meant for this app at this host, and not expired.
        /// </summary>
        public static ClientContext GetClientContextWithContextToken(string targetUrl, string contextTokenString, string appHostUrl)
        {
            if (string.IsNullOrEmpty(contextTokenString))
                throw new UnauthorizedAccessException("The request has no context token.");
            string[] parts = contextTokenString.Split('.');
            if (parts.Length != 3)
                throw new UnauthorizedAccessException("The context token is malformed.");
            using (var hmac = new HMACSHA256(Convert.FromBase64String(ClientSecret)))
            {
                if (Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]))) != Convert.ToBase64String(Base64UrlDecode(parts[2])))
                    throw new UnauthorizedAccessException("The context token signature is not valid.");
            }
            var claims = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(Encoding.UTF8.GetString(Base64UrlDecode(parts[1])));
            if (!((string)claims["aud"]).StartsWith(ClientId + "/" + appHostUrl + "@", StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException("The context token is meant for another app.");
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            if (Convert.ToInt64(claims["nbf"]) > now + 300 || Convert.ToInt64(claims["exp"]) < now)
                throw new UnauthorizedAccessException("The context token has expired.");

            var clientContext = new ClientContext(targetUrl);
            clientContext.ExecutingWebRequest += (sender, e) => e.WebRequestExecutor.RequestHeaders["Authorization"] = "Bearer " + contextTokenString;
            return clientContext;
        }

        private static byte[] Base64UrlDecode(string text)
        {
            text = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(text + new string('=', (4 - text.Length % 4) % 4));
        }
    }
}
