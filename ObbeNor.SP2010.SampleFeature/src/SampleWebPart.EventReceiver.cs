/*
 * Creates a root-web list titled "Sample List" from the Events template, shown on Quick Launch,
 * when the feature activates, unless one with that title exists, and deletes it when the feature
 * deactivates. Both handlers act only when the feature's parent is an SPSite.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using ObbeNor.SP2010.SampleFeature.Features.SampleWebPart;

namespace ObbeNor.SP2010.SampleFeature.Features.SampleWebPart
{
    /// <summary>
    /// This class handles events raised during feature activation, deactivation, and upgrade.
    /// </summary>
    /// <remarks>
    /// The GUID attached to this class may be used during packaging and should not be modified.
    /// </remarks>

    [Guid("80391627-235b-4a4c-862f-da07b8765f0c")]
    public class SampleWebPartEventReceiver : SPFeatureReceiver
    {
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            SPSite site = properties.Feature.Parent as SPSite;
            if (site != null)
            {
                SPWeb rootWeb = site.RootWeb;
                try
                {
                    // The result is unused; this lookup only tests existence, since the title
                    // indexer throws ArgumentException when no list matches.
                    SPList list = rootWeb.Lists["Sample List"];
                }
                catch (ArgumentException e)
                {
                    Guid listId = rootWeb.Lists.Add("Sample List", "Sample List for SampleWebPart", SPListTemplateType.Events);
                    // Fetched again by the returned id so the Quick Launch flag can be set and
                    // saved by Update.
                    SPList list = rootWeb.Lists[listId];
                    list.OnQuickLaunch = true;
                    list.Update();
                }
            }

        }
        

        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            SPSite site = properties.Feature.Parent as SPSite;
            if (site != null)
            {
                SPWeb rootWeb = site.RootWeb;
                try
                {
                    // A missing list raises ArgumentException, which is swallowed, so deactivation
                    // still completes.
                    SPList list = rootWeb.Lists["Sample List"];
                    list.Delete();
                }
                catch (ArgumentException e)
                {
                }
            }
        }
        

        /// <summary>
        /// Upgrade actions and parameters are ignored.
        /// </summary>
        public override void FeatureUpgrading(SPFeatureReceiverProperties properties, string upgradeActionName, global::System.Collections.Generic.IDictionary<string, string> parameters)
        {
        }
        
    }
}
