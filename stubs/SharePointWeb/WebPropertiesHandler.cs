// Stand-in for the client object model's service: the title of the farm web that the request
// names, as JSON, for the sp.js stand-in.
using System.Web;
using System.Web.Script.Serialization;
using Microsoft.SharePoint;

namespace SharePointWeb
{
    public class WebPropertiesHandler : IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            SPWeb web = SPContext.Current.Web;
            context.Response.ContentType = "application/json";
            context.Response.Write(new JavaScriptSerializer().Serialize(new { web.Title }));
        }
    }
}
