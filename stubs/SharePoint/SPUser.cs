// Stand-in for SharePoint's SPUser: a user of the farm file (Farm/User: Login, Name, Email).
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

        public string LoginName { get { return Element.Get("Login"); } }

        public string Name { get { return Element.Get("Name"); } }

        public string Email { get { return Element.Get("Email"); } }
    }
}
