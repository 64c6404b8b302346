// Stand-in for SharePoint's SPSite: a site collection of the farm file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        readonly string requestedUrl;
        internal readonly XElement Element;

        public SPSite(string requestUrl)
        {
            requestedUrl = requestUrl;
            Element = FarmStore.FindSite(requestUrl);
        }

        public SPSite(Guid id)
        {
            Element = FarmStore.Root.Descendants("Site").First(s => s.Id() == id);
            requestedUrl = Url;
        }

        public Guid ID { get { return Element.Id(); } }

        public SPWeb OpenWeb(Guid gWebId)
        {
            return new SPWeb(this, Element.Descendants("Web").First(w => w.Id() == gWebId));
        }

        public string Url { get { return Element.Get("Url"); } }

        public SPWebApplication WebApplication { get { return new SPWebApplication(Element.Parent); } }

        public Workflow.SPWorkflowManager WorkflowManager { get { return new Workflow.SPWorkflowManager(); } }

        public SPUserToken UserToken { get { return new SPUserToken(FarmStore.Root.Get("CurrentUser")); } }

        // Every web of the site collection.
        public IEnumerable<SPWeb> AllWebs
        {
            get { return Element.Descendants("Web").Select(w => new SPWeb(this, w)).ToList(); }
        }

        public SPWeb RootWeb { get { return new SPWeb(this, Element.Element("Web")); } }

        // The deepest web under the URL this site was opened with.
        public SPWeb OpenWeb()
        {
            XElement web = Element.Descendants("Web")
                .Where(w => FarmStore.IsUnder(requestedUrl, w.Get("Url")))
                .OrderByDescending(w => w.Get("Url").Length).First();
            return new SPWeb(this, web);
        }

        // The site-scoped features of this site collection; with needsUpgrade, those whose
        // installed version is below their definition's.
        public IEnumerable<SPFeature> QueryFeatures(SPFeatureScope scope, bool needsUpgrade)
        {
            // Any scope other than Site gives an empty list here, whereas SharePoint also returns
            // features of other scopes, such as those of the site collection's webs for Web.
            if (scope != SPFeatureScope.Site)
                return new SPFeature[0];
            return Element.Elements("Feature").Select(f => new SPFeature(this, f))
                .Where(f => !needsUpgrade || f.Version < f.Definition.Version).ToList();
        }

        /// <summary>
        /// Dispose does nothing here, unlike SharePoint, which releases the site's unmanaged
        /// request resources.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class SPUserToken
    {
        internal SPUserToken(string login)
        {
            Login = login;
        }

        internal string Login { get; private set; }
    }

    public enum SPFeatureScope
    {
        ScopeInvalid = -1,
        Farm = 0,
        WebApplication = 1,
        Site = 2,
        Web = 3
    }
}
