// Stand-in for SharePoint's SPContext and SPControl: the farm web that the current request names
// (set by SPRequestModule).
using System.Web;

namespace Microsoft.SharePoint
{
    public class SPContext
    {
        internal const string WebUrlKey = "SPContext.WebUrl";
        SPWeb web;

        public static SPContext Current
        {
            get
            {
                HttpContext http = HttpContext.Current;
                if (http == null || !http.Items.Contains(WebUrlKey))
                    return null;
                var context = (SPContext)http.Items[typeof(SPContext)];
                if (context == null)
                    http.Items[typeof(SPContext)] = context = new SPContext();
                return context;
            }
        }

        public SPWeb Web
        {
            get
            {
                if (web == null)
                    web = new SPSite((string)HttpContext.Current.Items[WebUrlKey]).OpenWeb();
                return web;
            }
        }
    }
}

namespace Microsoft.SharePoint.WebControls
{
    public class SPControl
    {
        public static SPWeb GetContextWeb(HttpContext context)
        {
            // The context argument is ignored and the web comes from SPContext.Current, unlike
            // SharePoint, which reads the given context.
            return SPContext.Current.Web;
        }
    }
}
