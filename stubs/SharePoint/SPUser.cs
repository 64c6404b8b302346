// Stand-in for SharePoint's SPUser: a user of the farm file (Farm/User: Login, Name, Email).
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPUser
    {
        internal readonly XElement Element;

        internal SPUser(XElement element)
        {
            Element = element;
        }

        // The farm user with that login, or null.
        internal static SPUser Find(string login)
        {
            XElement user = FarmStore.Root.Elements("User").FirstOrDefault(u => u.Get("Login") == login);
            return user == null ? null : new SPUser(user);
        }

        public string LoginName { get { return Element.Get("Login"); } }

        public string Name { get { return Element.Get("Name"); } }

        public string Email { get { return Element.Get("Email"); } }
    }
}
