/*
 * Sandbox solution validator that rejects any solution package or assembly whose location contains
 * "ObbeNor" and accepts all others. A rejected assembly sends the user to the InvalidAssembly
 * layouts page, with the package and assembly locations as query parameters; a rejected package
 * gets only a message.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.UserCode;

namespace ObbeNor.SP2010.SandboxValidator {
	[Guid("39C408AE-AE75-4FFC-BBC2-D420A0207981")]
	public class ObbeNorSolutionValidator : SPSolutionValidator {
		private const string validatorName = "ObbeNor Solution Validator";
		public ObbeNorSolutionValidator() {
			
		}

		public ObbeNorSolutionValidator(SPUserCodeService userCodeService) : base(validatorName, userCodeService) {
			Signature = 2011;
		}

		public override void ValidateAssembly(SPSolutionValidationProperties properties, SPSolutionFile assembly) {
			base.ValidateAssembly(properties, assembly);
			// The substring match is case-sensitive, so a location containing "obbenor" passes.
			if (assembly.Location.Contains("ObbeNor")) {
				properties.Valid = false;
				properties.ValidationErrorMessage = "Invalid assembly file";
				properties.ValidationErrorUrl = string.Format("/_layouts/ObbeNor.SP2010.SandboxValidator/InvalidAssembly.aspx?package={0}&assembly={1}", properties.PackageFile.Location, assembly.Location);
			}
			else {
				// Valid is set on both branches after the base call, so this check alone decides
				// the outcome.
				properties.Valid = true;
			}
		}

		public override void ValidateSolution(SPSolutionValidationProperties properties) {
			base.ValidateSolution(properties);
			if (properties.PackageFile.Location.Contains("ObbeNor")) {
				properties.Valid = false;
				properties.ValidationErrorMessage = "Invalid solution package";
			}
			else {
				properties.Valid = true;
			}
		}
	}
}
