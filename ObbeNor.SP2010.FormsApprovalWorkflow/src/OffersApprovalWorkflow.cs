/*
 * Runs an offer approval as a sequential SharePoint workflow. On activation it deserializes the
 * association data and, when present, the initiation data. A branch condition then compares the
 * item's award price with the configured limit. At or over the limit, it creates an approval task,
 * a while loop waits on task changes until the outcome reads Approved or Rejected, and the task is
 * completed with that outcome. Below the limit, it only writes a history comment. Both paths end
 * with a completion history entry, and the task activities share ApprovalTaskId and one
 * correlation token, so they all act on the same task.
 */
namespace ObbeNor.SP2010.FormsApprovalWorkflow.OffersApprovalWorkflow
{
    using System;
    using System.Linq;
    using System.Workflow.ComponentModel.Compiler;
    using System.Workflow.ComponentModel.Serialization;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Design;
    using System.Workflow.Runtime;
    using System.Workflow.Activities;
    using System.Workflow.Activities.Rules;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Workflow;
    using Microsoft.SharePoint.WorkflowActions;
    using ObbeNor.SP2010.CRMOffersApproval;

    public sealed partial class OffersApprovalWorkflow : SequentialWorkflowActivity
    {
        /// <summary>
        /// Filled at activation and never null after it, since checkOfferEuroAmount and the task
        /// assignment fallback read its members without a null check.
        /// </summary>
        public AssociationDataConfiguration AssociationData;
        /// <summary>
        /// Stays null when the workflow starts without initiation data; readers check for null and
        /// fall back to AssociationData.
        /// </summary>
        public InitiationDataConfiguration InitiationData;

        /// <summary>
        /// Written by the activation activity through its binding to the path workflowId.
        /// </summary>
        public Guid workflowId = default(System.Guid);
        /// <summary>
        /// Replaced through the activation binding; its Item is the list item the workflow runs on.
        /// </summary>
        public SPWorkflowActivationProperties workflowProperties = new SPWorkflowActivationProperties();
        /// <summary>
        /// Read by the while loop's condition and set only when the task changes, so starting false
        /// makes the loop wait for at least one change.
        /// </summary>
        public Boolean taskCompleted = false;

        public OffersApprovalWorkflow()
        {
            InitializeComponent();
        }

        private void onWorkflowActivated_Invoked(object sender, ExternalDataEventArgs e)
        {
            // Runs before the branch condition, which needs OfferEuroAmountLimit from this data.
            this.AssociationData = WorkflowUtility.DeserializeData<AssociationDataConfiguration>(workflowProperties.AssociationData);

            // Deserializes only non-empty initiation data, leaving InitiationData null otherwise.
            if (!String.IsNullOrEmpty(workflowProperties.InitiationData))
                this.InitiationData = WorkflowUtility.DeserializeData<InitiationDataConfiguration>(workflowProperties.InitiationData);
        }

        private void checkOfferEuroAmount(object sender, ConditionalEventArgs e)
        {
            // Identifies the item field holding the award price.
            Guid offerAwardPriceFieldId = new Guid("{54c4a2ff-d9f4-495f-b18b-afb32a58f78a}");
            // The field value is unboxed as a double before conversion, so a null or any other
            // boxed type throws here and stops the workflow.
            decimal offerAwardPrice = (decimal)(double)workflowProperties.Item[offerAwardPriceFieldId];
            // The comparison is inclusive: with a limit of 10000, a price of exactly 10000 takes
            // the approval branch, while 9999.99 only logs that no approval is needed.
            e.Result = offerAwardPrice >= this.AssociationData.OfferEuroAmountLimit;
        }

        /// <summary>
        /// This is the ApprovalTaskId dependency property, which is set by the task create 
        /// activity, and used as input by the 'complete task' activity at the end of this workflow.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Misc")]
        public Guid ApprovalTaskId
        {
            get
            {
                return ((Guid)(base.GetValue(ApprovalTaskIdProperty)));
            }
            set
            {
                base.SetValue(ApprovalTaskIdProperty, value);
            }
        }

        public static DependencyProperty ApprovalTaskIdProperty = DependencyProperty.Register("ApprovalTaskId", typeof(System.Guid), typeof(OffersApprovalWorkflow));

        /// <summary>
        /// This is the ApprovalTaskProperties dependency property, which is set before the task create 
        /// activity runs and used by it as the properties of the new task.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Misc")]
        public SPWorkflowTaskProperties ApprovalTaskProperties
        {
            get
            {
                return ((SPWorkflowTaskProperties)(base.GetValue(ApprovalTaskPropertiesProperty)));
            }
            set
            {
                base.SetValue(ApprovalTaskPropertiesProperty, value);
            }
        }

        public static DependencyProperty ApprovalTaskPropertiesProperty = DependencyProperty.Register("ApprovalTaskProperties", typeof(SPWorkflowTaskProperties), typeof(OffersApprovalWorkflow));

        /// <summary>
        /// This is the ApprovalTaskAfterProperties dependency property, which is set when the user changes
        /// the task and contains information about the action taken by the user.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Misc")]
        public SPWorkflowTaskProperties ApprovalTaskAfterProperties
        {
            get
            {
                return ((SPWorkflowTaskProperties)(base.GetValue(ApprovalTaskAfterPropertiesProperty)));
            }
            set
            {
                base.SetValue(ApprovalTaskAfterPropertiesProperty, value);
            }
        }

        public static DependencyProperty ApprovalTaskAfterPropertiesProperty = DependencyProperty.Register("ApprovalTaskAfterProperties", typeof(SPWorkflowTaskProperties), typeof(OffersApprovalWorkflow));

        /// <summary>
        /// This is the ApprovalTaskBeforeProperties dependency property, which is set when the user changes
        /// the task and holds the task properties as they were before the change.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Misc")]
        public SPWorkflowTaskProperties ApprovalTaskBeforeProperties
        {
            get
            {
                return ((SPWorkflowTaskProperties)(base.GetValue(ApprovalTaskBeforePropertiesProperty)));
            }
            set
            {
                base.SetValue(ApprovalTaskBeforePropertiesProperty, value);
            }
        }

        public static DependencyProperty ApprovalTaskBeforePropertiesProperty = DependencyProperty.Register("ApprovalTaskBeforeProperties", typeof(SPWorkflowTaskProperties), typeof(OffersApprovalWorkflow));

        private void whileApprovalTaskNotCompleted(object sender, ConditionalEventArgs e)
        {
            e.Result = (!taskCompleted);
        }

        private void createApprovalTask_MethodInvoking(object sender, EventArgs e)
        {
            // A fresh id is set just before creation; the create, change and complete activities
            // are all bound to this property, so they act on this task.
            this.ApprovalTaskId = Guid.NewGuid();
            this.ApprovalTaskProperties = new SPWorkflowTaskProperties();
            // A non-empty manager from initiation overrides the associated one, e.g. an empty
            // initiation value falls back to AssociationData.OfferManager.
            this.ApprovalTaskProperties.AssignedTo = (this.InitiationData != null && !String.IsNullOrEmpty(this.InitiationData.OfferManager) ? this.InitiationData.OfferManager : this.AssociationData.OfferManager);
            this.ApprovalTaskProperties.Description = (this.InitiationData != null && !String.IsNullOrEmpty(this.InitiationData.ApprovalRequestNotes)
                ? this.InitiationData.ApprovalRequestNotes
                : "Please approve the current offer");
            // Due date is ten days after creation, in server local time.
            this.ApprovalTaskProperties.DueDate = DateTime.Now.AddDays(10);
            this.ApprovalTaskProperties.SendEmailNotification = true;
            // The item's title is inserted as is, so an empty title gives "Please approve offer ".
            this.ApprovalTaskProperties.Title = string.Format("Please approve offer {0}", workflowProperties.Item.Title);
        }

        private void onApprovalTaskChanged_Invoked(object sender, ExternalDataEventArgs e)
        {
            Guid approvalTaskOutcomePropertyId = new Guid("{841410DE-EFEB-49B3-8A8E-0D006FFCE879}");
            // The outcome is read from the task's extended properties by id and converted to text;
            // this value is also bound as the outcome passed to completeApprovalTask.
            this.ApprovalTaskOutcome = ApprovalTaskAfterProperties.ExtendedProperties[approvalTaskOutcomePropertyId].ToString();

            // The comparison is exact and case-sensitive, so any other value, such as "approved",
            // keeps the loop waiting for another change.
            if ((this.ApprovalTaskOutcome.Equals("Approved"))
                || (this.ApprovalTaskOutcome.Equals("Rejected")))
                taskCompleted = true;
            else
                taskCompleted = false;
        }

        /// <summary>
        /// This is the ApprovalTaskOutcome dependency property, which is built from the custom 
        /// properties returned by the task changed event (OnTaskChanged).  This will 
        /// be used to determine the final outcome for the workflow.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Misc")]
        public string ApprovalTaskOutcome
        {
            get
            {
                return ((string)(base.GetValue(ApprovalTaskOutcomeProperty)));
            }
            set
            {
                base.SetValue(ApprovalTaskOutcomeProperty, value);
            }
        }

        /// <summary>
        /// Holds the last outcome set during the loop, which is Approved or Rejected when the loop
        /// exits.
        /// </summary>
        public static DependencyProperty ApprovalTaskOutcomeProperty = DependencyProperty.Register("ApprovalTaskOutcome", typeof(string), typeof(OffersApprovalWorkflow));
    }
}
