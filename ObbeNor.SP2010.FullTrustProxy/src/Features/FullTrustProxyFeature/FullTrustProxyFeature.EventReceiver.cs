using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.UserCode;

namespace ObbeNor.SP2010.FullTrustProxy.Features.FullTrustProxyFeature
{
    /// <summary>
    /// This class handles events raised during feature activation, deactivation, installation, uninstallation, and upgrade.
    /// </summary>
    /// <remarks>
    /// The GUID attached to this class may be used during packaging and should not be modified.
    /// </remarks>

    [Guid("5a1b6767-dc11-40e0-8785-0be2271b2bd1")]
    public class FullTrustProxyFeatureEventReceiver : SPFeatureReceiver
    {
        /// <summary>
        /// Registers RetrieveNWindCustomers with the local user code service so sandboxed code can
        /// call it as a full trust proxy operation.
        /// </summary>
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            SPUserCodeService userCodeService = SPUserCodeService.Local;

            // If Local is null, activation registers nothing.
            if (userCodeService != null)
            {
                // Create and add a new proxy operation type to
                // enable the server side activity feature
                SPProxyOperationType sqlOp = new SPProxyOperationType(
                    this.GetType().Assembly.FullName,
                    typeof(RetrieveNWindCustomers).FullName);

                userCodeService.ProxyOperationTypes.Add(sqlOp);
                userCodeService.Update(true);
            }
        }

        /// <summary>
        /// Undoes the registration made in FeatureActivated and, like it, does nothing when Local
        /// is null.
        /// </summary>
        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            SPUserCodeService userCodeService = SPUserCodeService.Local;

            if (userCodeService != null)
            {
                // Remove the proxy operation type 
                SPProxyOperationType sqlOp = new SPProxyOperationType(
                    this.GetType().Assembly.FullName,
                    typeof(RetrieveNWindCustomers).FullName);
                
                // Built from the same assembly and type names as on activation, so it names the
                // operation registered there.
                userCodeService.ProxyOperationTypes.Remove(sqlOp);
                userCodeService.Update();
            }
        }
    }
}
