// Stand-in for SharePoint's request handling in the web front end: maps a request for
// /<farm host>/<web path>/<page> to the page in the web root with the farm web as SPContext,
// and signs the farm's current user in (a claims identity where the web application uses claims).
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using Microsoft.IdentityModel.Claims;

namespace Microsoft.SharePoint.ApplicationRuntime
{
    public class SPRequestModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.BeginRequest += (sender, e) => MapRequest(((HttpApplication)sender).Context);
            application.AuthenticateRequest += (sender, e) => SignIn(((HttpApplication)sender).Context);
        }

        public void Dispose()
        {
        }

        static void MapRequest(HttpContext context)
        {
            string[] segments = context.Request.Path.Trim('/').Split('/');
            if (segments.Length < 2 || !segments[0].Contains("."))
                return;
            for (int i = 1; i < segments.Length; i++)
            {
                string page = "/" + string.Join("/", segments.Skip(i));
                if (File.Exists(context.Server.MapPath("~" + page)))
                {
                    context.Items[SPContext.WebUrlKey] = "http://" + string.Join("/", segments.Take(i)) + "/";
                    context.RewritePath("~" + page, "", context.Request.Url.Query.TrimStart('?'));
                    return;
                }
            }
        }

        static void SignIn(HttpContext context)
        {
            SPContext spContext = SPContext.Current;
            SPUser user = spContext == null ? null : spContext.Web.CurrentUser;
            if (user == null)
                return;
            if (spContext.Web.Site.WebApplication.UseClaimsAuthentication)
            {
                const string stringType = "http://www.w3.org/2001/XMLSchema#string";
                var claims = new[]
                {
                    new Claim(ClaimsIdentity.NameClaimType, user.LoginName, stringType),
                    new Claim("http://schemas.microsoft.com/sharepoint/2009/08/claims/userlogonname", user.LoginName, stringType),
                    new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/givenname", user.Name, stringType)
                };
                context.User = new ClaimsPrincipal(new ClaimsIdentity(claims, "Federation"));
            }
            else
            {
                context.User = new GenericPrincipal(new GenericIdentity(user.LoginName, "NTLM"), new string[0]);
            }
        }
    }
}

namespace Microsoft.SharePoint.IdentityModel
{
    // The parts import this namespace and call nothing of it.
    public class SPIdentityProviders
    {
    }
}
