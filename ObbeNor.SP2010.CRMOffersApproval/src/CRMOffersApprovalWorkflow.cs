/*
 * Runs an approval and CRM hand-off for a SharePoint offer item. On activation it reads the
 * association data and the optional initiation data. If the item's euro amount reaches the
 * configured limit, it creates an approval task and waits until the outcome is Approved or
 * Rejected; otherwise it logs that approval is not required. After either branch it submits the
 * offer to the CRM and writes the returned code back onto the item.
 */
using System;
using System.Workflow.Activities;
using Microsoft.SharePoint.Workflow;
using ObbeNor.SP2010.ExternalCRMService;

namespace ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow
{
	public sealed partial class CRMOffersApprovalWorkflow : SequentialWorkflowActivity
	{
		public CRMOffersApprovalWorkflow()
		{
			InitializeComponent();
		}

		private void checkOfferEuroAmount(object sender, ConditionalEventArgs e)
		{
			// The field holds a double, so it is unboxed as double and then converted; a value of
			// 5000.0 against a limit of 5000 yields true, so the limit itself requires approval.
			decimal euroAmount = (decimal)(double)workflowProperties.Item[FieldsIds.ObbeNorCRMOfferEuroAmount_Id];
			e.Result = euroAmount >= AssociationData.OfferEuroAmountLimit;
		}

		private void whileApprovalTaskNotCompleted(object sender, ConditionalEventArgs e)
		{
			e.Result = !taskCompleted;
		}

		private void onApprovalTaskChanged_Invoked(object sender, ExternalDataEventArgs e)
		{
			ApprovalTaskOutcome = ApprovalTaskAfterProperties.ExtendedProperties[FieldsIds.ObbeNorCRMApprovalTaskOutcome_Id].ToString();
			// The comparison is case-sensitive; any other outcome leaves taskCompleted false, so
			// the loop waits for the next task change.
			taskCompleted = ApprovalTaskOutcome.Equals("Approved") || ApprovalTaskOutcome.Equals("Rejected");
		}

		private void onWorkflowActivated_Invoked(object sender, ExternalDataEventArgs e)
		{
			AssociationData = WorkflowUtility.DeserializeData<CRMAssociationDataConfiguration>(workflowProperties.AssociationData);
			if (!String.IsNullOrEmpty(workflowProperties.InitiationData))
			{
				InitiationData = WorkflowUtility.DeserializeData<CRMInitiationDataConfiguration>(workflowProperties.InitiationData);
			}
		}

		private void createApprovalTask_MethodInvoking(object sender, EventArgs e)
		{
			// ApprovalTaskId is bound to the create, change and complete activities, so all three
			// refer to this task.
			ApprovalTaskId = Guid.NewGuid();
			ApprovalTaskProperties = new SPWorkflowTaskProperties();

			ApprovalTaskProperties.AssignedTo = (InitiationData != null && !String.IsNullOrEmpty(InitiationData.OfferManager)) ?
				InitiationData.OfferManager : AssociationData.OfferManager;

			if (InitiationData != null && !String.IsNullOrEmpty(InitiationData.ApprovalRequestNotes))
			{
				ApprovalTaskProperties.Description = InitiationData.ApprovalRequestNotes;
			}
			else
			{
				ApprovalTaskProperties.Description = "Please approve the current offer";
			}

			ApprovalTaskProperties.DueDate = DateTime.Now.AddDays(10);
			ApprovalTaskProperties.SendEmailNotification = true;
			ApprovalTaskProperties.Title = String.Format("Please approve offer {0}", workflowProperties.Item.Title);
		}

		private void submitOfferToCRM_MethodInvoking(object sender, EventArgs e)
		{
			OfferToCRM = new Offer();
			OfferToCRM.EuroAmount = (decimal)(double)workflowProperties.Item[FieldsIds.ObbeNorCRMOfferEuroAmount_Id];
			OfferToCRM.SharePointCode = (string)workflowProperties.Item[FieldsIds.ObbeNorCRMOfferCode_Id];
		}

		private void CodeAvailableFromCRM_Invoked(object sender, ExternalDataEventArgs e)
		{
			workflowProperties.Item[FieldsIds.ObbeNorCRMExternalCode_Id] = CRMCode;
			workflowProperties.Item.SystemUpdate();
		}
	}
}
