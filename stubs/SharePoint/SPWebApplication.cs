// Stand-in for SharePoint's SPWebApplication: a WebApplication element of the farm file.
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPWebApplication
    {
        internal readonly XElement Element;

        internal SPWebApplication(XElement element)
        {
            Element = element;
        }

        public bool UseClaimsAuthentication { get { return (bool?)Element.Attribute("Claims") ?? false; } }
    }
}
