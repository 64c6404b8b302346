// Stand-in for SharePoint's SPWeb: a web of the farm file.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPWeb : IDisposable
    {
        internal readonly XElement Element;

        internal SPWeb(SPSite site, XElement element)
        {
            Site = site;
            Element = element;
        }

        public SPSite Site { get; private set; }

        public string Title { get { return Element.Get("Title"); } }

        // The web's absolute URL, without a trailing slash.
        public string Url { get { return Element.Get("Url").TrimEnd('/'); } }

        public SPFile GetFile(string strUrl)
        {
            string url = Uri.UnescapeDataString(strUrl);
            int slash = url.IndexOf('/');
            SPList library = Lists[url.Substring(0, slash)];
            return library.Items.Cast<SPListItem>().First(i => i.Element.Get("FileLeafRef") == url.Substring(slash + 1)).File;
        }

        // The farm's current user (Farm/@CurrentUser), as whom every call here runs.
        public SPUser CurrentUser
        {
            get { return SPUser.Find(FarmStore.Root.Get("CurrentUser")); }
        }

        public Guid ID { get { return Element.Id(); } }

        public SPGroupCollection Groups { get { return new SPGroupCollection(this); } }

        // Adds a known farm user to the web's users (Web/SiteUser).
        public SPUser EnsureUser(string logonName)
        {
            SPUser user = SPUser.Find(logonName);
            if (user == null)
                throw new SPException("The user does not exist or is not unique.");
            if (!Element.Elements("SiteUser").Any(u => u.Get("Login") == logonName))
            {
                Element.Add(new XElement("SiteUser", new XAttribute("Login", logonName)));
                FarmStore.Save();
            }
            return user;
        }

        public SPListCollection Lists { get { return new SPListCollection(this); } }

        public void Dispose()
        {
        }
    }
}
