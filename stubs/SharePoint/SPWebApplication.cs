// Stand-in for SharePoint's SPWebApplication, its web.config modifications and the web service
// that applies them: a WebApplication element of the farm file, its modifications kept as
// WebConfigModification elements and, once applied, as AppliedWebConfigModification elements.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Microsoft.SharePoint.Administration
{
    /// <summary>
    /// Keeps a web application's web.config modifications as elements of the farm file, copies
    /// every web application's saved modifications to applied ones when the web service applies
    /// them, and builds a web.config from the front end's file plus the applied child nodes.
    /// </summary>
    public class SPWebApplication
    {
        internal readonly XElement Element;
        Collection<SPWebConfigModification> modifications;

        internal SPWebApplication(XElement element)
        {
            Element = element;
        }

        public bool UseClaimsAuthentication { get { return (bool?)Element.Attribute("Claims") ?? false; } }

        public Collection<SPWebConfigModification> WebConfigModifications
        {
            get
            {
                return modifications ?? (modifications = new Collection<SPWebConfigModification>(Element.Elements("WebConfigModification").Select(m => new SPWebConfigModification
                {
                    Name = m.Get("Name"),
                    Path = m.Get("Path"),
                    Owner = m.Get("Owner"),
                    Sequence = (uint)m.Attribute("Sequence"),
                    Type = (SPWebConfigModification.SPWebConfigModificationType)Enum.Parse(typeof(SPWebConfigModification.SPWebConfigModificationType), m.Get("Type")),
                    Value = m.Get("Value")
                }).ToList()));
            }
        }

        public SPWebService WebService { get { return new SPWebService(); } }

        public void Update()
        {
            Element.Elements("WebConfigModification").Remove();
            Element.Add(WebConfigModifications.Select(m => new XElement("WebConfigModification", new XAttribute("Name", m.Name),
                new XAttribute("Path", m.Path), new XAttribute("Owner", m.Owner), new XAttribute("Sequence", m.Sequence),
                new XAttribute("Type", m.Type), new XAttribute("Value", m.Value))));
            FarmStore.Save();
        }
    }

    public class SPWebConfigModification
    {
        public enum SPWebConfigModificationType
        {
            EnsureChildNode,
            EnsureAttribute,
            EnsureSection
        }

        public string Name { get; set; }

        public string Path { get; set; }

        public string Owner { get; set; }

        public uint Sequence { get; set; }

        public SPWebConfigModificationType Type { get; set; }

        public string Value { get; set; }
    }

    public class SPWebService
    {
        // Pushes every web application's saved modifications to its web.config.
        public void ApplyWebConfigModifications()
        {
            foreach (XElement webApplication in FarmStore.Root.Elements("WebApplication"))
            {
                webApplication.Elements("AppliedWebConfigModification").Remove();
                webApplication.Add(webApplication.Elements("WebConfigModification").Select(m => new XElement(m) { Name = "AppliedWebConfigModification" }).ToList());
            }
            FarmStore.Save();
        }

        // The web.config of a web application: the web front end's (stubs/SharePointWeb/web.config)
        // with the applied modifications.
        internal static XDocument WebConfig(SPWebApplication webApplication)
        {
            XDocument config = XDocument.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "SharePointWeb", "web.config"));
            // Only EnsureChildNode modifications take effect here, and EnsureAttribute and
            // EnsureSection ones are skipped, unlike SharePoint, which applies all three types.
            foreach (XElement m in webApplication.Element.Elements("AppliedWebConfigModification").Where(m => m.Get("Type") == "EnsureChildNode"))
            {
                XElement parent = config.Root;
                foreach (string step in m.Get("Path").Split('/').Skip(1))
                {
                    XElement child = parent.Element(step);
                    if (child == null)
                        parent.Add(child = new XElement(step));
                    parent = child;
                }
                // The modification's name is the XPath of its node under the path.
                if (parent.XPathSelectElement(m.Get("Name")) == null)
                    parent.Add(XElement.Parse(m.Get("Value")));
            }
            return config;
        }
    }
}
