/*
 * Registers a workflow service class in the web.config of the web application the feature is
 * scoped to, and removes that entry when the feature is deactivated. Deactivation finds the entry
 * again by its Name string, so the Name used in both methods must stay identical.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Linq;

namespace ObbeNor.SP2010.ExternalCRMServicePackage.Features.CRMServiceFeature
{
    /// <summary>
    /// This class handles events raised during feature activation and deactivation.
    /// </summary>
    /// <remarks>
    /// The GUID attached to this class may be used during packaging and should not be modified.
    /// </remarks>

    [Guid("1d5a5acc-e9bc-45ab-8b7f-d6b4f1d82ffa")]
    public class CRMServiceFeatureEventReceiver : SPFeatureReceiver
    {
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            const string settings = @"<WorkflowService Assembly=""ObbeNor.SP2010.ExternalCRMService, Version=1.0.0.0, Culture=neutral, PublicKeyToken=665aaca1c91d20cb"" Class=""ObbeNor.SP2010.ExternalCRMService.CRMService""></WorkflowService>";

            // Parent is an SPWebApplication only for a web-application-scoped feature; for any
            // other scope the cast gives null and nothing is changed.
            SPWebApplication webApplication = properties.Feature.Parent as SPWebApplication;
            if (webApplication != null)
            {
                SPWebConfigModification m = new SPWebConfigModification();
                // For EnsureChildNode, Name is an XPath under Path that identifies the element, so
                // SharePoint can tell whether it already exists instead of adding a duplicate.
                m.Name = "WorkflowService[@Class='ObbeNor.SP2010.ExternalCRMService.CRMService']";
                m.Path = "configuration/SharePoint/WorkflowServices";
                m.Owner = "ObbeNor";
                m.Sequence = 0;
                m.Type = SPWebConfigModification.SPWebConfigModificationType.EnsureChildNode;
                m.Value = settings;

                webApplication.WebConfigModifications.Add(m);
                // Update stores the changed collection first; ApplyWebConfigModifications then
                // writes the stored collection out to the web.config files.
                webApplication.Update();
                webApplication.WebService.ApplyWebConfigModifications();
            }
        }

        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            SPWebApplication webApplication = properties.Feature.Parent as SPWebApplication;
            if (webApplication != null)
            {
                // Only the first entry with a matching Name is removed; if none matches, nothing
                // is saved or applied.
                SPWebConfigModification m = webApplication.WebConfigModifications.Where(mod => mod.Name == "WorkflowService[@Class='ObbeNor.SP2010.ExternalCRMService.CRMService']").FirstOrDefault();

                if (m != null)
                {
                    webApplication.WebConfigModifications.Remove(m);
                    webApplication.Update();
                    webApplication.WebService.ApplyWebConfigModifications();
                }
            }
        }
    }
}
