// Stand-in for SharePoint's features: SPFeature, SPFeatureDefinition and the receiver that the
// host calls on activation and deactivation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPFeature
    {
        readonly XElement element;

        // element is the feature's record under its site; a receiver called by the host for a
        // parent without one gets a feature with no record.
        public SPFeature(object parent, XElement element)
        {
            Parent = parent;
            this.element = element;
        }

        public object Parent { get; private set; }

        public Version Version { get { return new Version(element.Get("Version")); } }

        public SPFeatureDefinition Definition
        {
            get
            {
                string id = element.Get("DefinitionId");
                return new SPFeatureDefinition(FarmStore.Root.Elements("FeatureDefinition").First(d => d.Get("Id") == id));
            }
        }

        // Brings the installed version up to the definition's and saves it.
        public ICollection<Exception> Upgrade(bool force)
        {
            if (force || Version < Definition.Version)
            {
                element.SetAttributeValue("Version", Definition.Version);
                FarmStore.Save();
            }
            return new List<Exception>();
        }
    }

    public class SPFeatureDefinition
    {
        readonly XElement element;

        internal SPFeatureDefinition(XElement element)
        {
            this.element = element;
        }

        public string DisplayName { get { return element.Get("DisplayName"); } }

        public Version Version { get { return new Version(element.Get("Version")); } }
    }

    public class SPFeatureReceiverProperties
    {
        public SPFeature Feature { get; set; }
    }

    public abstract class SPFeatureReceiver
    {
        public virtual void FeatureActivated(SPFeatureReceiverProperties properties)
        {
        }

        public virtual void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
        }

        public virtual void FeatureUpgrading(SPFeatureReceiverProperties properties, string upgradeActionName, IDictionary<string, string> parameters)
        {
        }
    }
}
