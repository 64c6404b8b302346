// Stand-in for SharePoint's users, groups, files and elevation: SPGroup (Web/Group with Member
// elements), SPFile (an item's FileLeafRef, CheckOutType, CheckedOutBy) and
// SPSecurity.RunWithElevatedPrivileges, which runs the code as the farm account; here every call
// already has the farm's rights.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public static class SPSecurity
    {
        public delegate void CodeToRunElevated();

        public static void RunWithElevatedPrivileges(CodeToRunElevated secureCode)
        {
            // The delegate runs synchronously under the caller's own identity, unlike SharePoint,
            // which runs it as the application pool account so that SPSite objects opened inside
            // get full rights.
            secureCode();
        }
    }

    public class SPGroupCollection
    {
        readonly SPWeb web;

        internal SPGroupCollection(SPWeb web)
        {
            this.web = web;
        }

        public SPGroup this[string name]
        {
            get
            {
                XElement group = web.Element.Elements("Group").FirstOrDefault(g => g.Get("Name") == name);
                if (group == null)
                    throw new SPException("Group cannot be found.");
                return new SPGroup(group);
            }
        }
    }

    public class SPGroup
    {
        readonly XElement element;

        internal SPGroup(XElement element)
        {
            this.element = element;
        }

        public void AddUser(SPUser user)
        {
            if (!element.Elements("Member").Any(m => m.Get("Login") == user.LoginName))
                element.Add(new XElement("Member", new XAttribute("Login", user.LoginName)));
            FarmStore.Save();
        }
    }

    public class SPFile
    {
        public enum SPCheckOutType
        {
            Online,
            Offline,
            None
        }

        readonly SPListItem item;

        internal SPFile(SPListItem item)
        {
            this.item = item;
        }

        public string Name { get { return item.Element.Get("FileLeafRef"); } }

        public string Url { get { return item.Url; } }

        public SPCheckOutType CheckOutType
        {
            get { return (SPCheckOutType)Enum.Parse(typeof(SPCheckOutType), item.Element.Get("CheckOutType", "None")); }
        }

        public SPUser CheckedOutByUser
        {
            get { return SPUser.Find(item.Element.Get("CheckedOutBy")); }
        }
    }
}
