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

        public string Url { get { return Element.Get("Url"); } }

        // The farm's current user (Farm/@CurrentUser), as whom every call here runs.
        public SPUser CurrentUser
        {
            get
            {
                string login = FarmStore.Root.Get("CurrentUser");
                XElement user = FarmStore.Root.Elements("User").FirstOrDefault(u => u.Get("Login") == login);
                return user == null ? null : new SPUser(user);
            }
        }

        public SPListCollection Lists { get { return new SPListCollection(this); } }

        public void Dispose()
        {
        }
    }
}
