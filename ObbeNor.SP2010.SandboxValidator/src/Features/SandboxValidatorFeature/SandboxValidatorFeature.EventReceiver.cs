using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;

namespace ObbeNor.SP2010.SandboxValidator.Features.SandboxValidatorFeature {
	/// <summary>
	/// This class handles events raised during feature activation, deactivation, installation, uninstallation, and upgrade.
	/// </summary>
	/// <remarks>
	/// The GUID attached to this class may be used during packaging and should not be modified.
	/// </remarks>

	[Guid("19dfd704-461a-48ec-a7f4-0411354b56e6")]
	public class SandboxValidatorFeatureEventReceiver : SPFeatureReceiver {
		/// <summary>
		/// Registers this validator with the local user code service so uploaded sandboxed packages
		/// are checked while the feature is active.
		/// </summary>
		public override void FeatureActivated(SPFeatureReceiverProperties properties) {
			var userCodeService = SPUserCodeService.Local;
			var validator = new ObbeNorSolutionValidator(userCodeService);
			userCodeService.SolutionValidators.Add(validator);
		}

		/// <summary>
		/// Removal goes by Id, so a fresh instance built with the same name and service is enough
		/// to find the one added on activation.
		/// </summary>
		public override void FeatureDeactivating(SPFeatureReceiverProperties properties) {
			var userCodeService = SPUserCodeService.Local;
			var validator = new ObbeNorSolutionValidator(userCodeService);
			userCodeService.SolutionValidators.Remove(validator.Id);
		}
	}
}
