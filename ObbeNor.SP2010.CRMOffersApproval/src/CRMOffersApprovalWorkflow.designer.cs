using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.WorkflowActions;


using ObbeNor.SP2010.ExternalCRMService;
namespace ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow
{
	public sealed partial class CRMOffersApprovalWorkflow : SequentialWorkflowActivity
	{
		[System.Diagnostics.DebuggerNonUserCode]
		private void InitializeComponent()
		{
			this.CanModifyActivities = true;
			System.Workflow.ComponentModel.ActivityBind activitybind22 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind7 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.Runtime.CorrelationToken correlationtoken1 = new System.Workflow.Runtime.CorrelationToken();
			System.Workflow.ComponentModel.ActivityBind activitybind18 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind19 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind6 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.Activities.CodeCondition codecondition5 = new System.Workflow.Activities.CodeCondition();
			System.Workflow.ComponentModel.ActivityBind activitybind5 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind3 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.Activities.CodeCondition codecondition1 = new System.Workflow.Activities.CodeCondition();
			System.Workflow.ComponentModel.ActivityBind activitybind14 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind10 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind9 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind17 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.Runtime.CorrelationToken correlationtoken2 = new System.Workflow.Runtime.CorrelationToken();
			System.Workflow.ComponentModel.ActivityBind activitybind16 = new System.Workflow.ComponentModel.ActivityBind();
			this.onApprovalTaskChanged = new Microsoft.SharePoint.WorkflowActions.OnTaskChanged();
			this.logApprovalNotRequired = new Microsoft.SharePoint.WorkflowActions.LogToHistoryListActivity();
			this.completeApprovalTask = new Microsoft.SharePoint.WorkflowActions.CompleteTask();
			this.whileNotCompleted = new System.Workflow.Activities.WhileActivity();
			this.createApprovalTask = new Microsoft.SharePoint.WorkflowActions.CreateTaskWithContentType();
			this.ifElse = new System.Workflow.Activities.IfElseBranchActivity();
			this.ifOverEuroAmountLimit = new System.Workflow.Activities.IfElseBranchActivity();
			this.logSuccessfullApproval = new Microsoft.SharePoint.WorkflowActions.LogToHistoryListActivity();
			this.CodeAvailableFromCRM = new ObbeNor.SP2010.ExternalCRMService.CRMCodeAvailable();
			this.logOfferSubmittedToCRM = new Microsoft.SharePoint.WorkflowActions.LogToHistoryListActivity();
			this.submitOfferToCRM = new ObbeNor.SP2010.ExternalCRMService.SubmitOffer();
			this.checkEuroAmount = new System.Workflow.Activities.IfElseActivity();
			this.onWorkflowActivated = new Microsoft.SharePoint.WorkflowActions.OnWorkflowActivated();
			// 
			// onApprovalTaskChanged
			// 
			activitybind22.Name = "CRMOffersApprovalWorkflow";
			activitybind22.Path = "ApprovalTaskAfterProperties";
			activitybind7.Name = "CRMOffersApprovalWorkflow";
			activitybind7.Path = "ApprovalTaskBeforeProperties";
			correlationtoken1.Name = "approvalTaskToken";
			correlationtoken1.OwnerActivityName = "CRMOffersApprovalWorkflow";
			this.onApprovalTaskChanged.CorrelationToken = correlationtoken1;
			this.onApprovalTaskChanged.Executor = null;
			this.onApprovalTaskChanged.Name = "onApprovalTaskChanged";
			activitybind18.Name = "CRMOffersApprovalWorkflow";
			activitybind18.Path = "ApprovalTaskId";
			this.onApprovalTaskChanged.Invoked += new System.EventHandler<System.Workflow.Activities.ExternalDataEventArgs>(this.onApprovalTaskChanged_Invoked);
			this.onApprovalTaskChanged.SetBinding(Microsoft.SharePoint.WorkflowActions.OnTaskChanged.TaskIdProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind18)));
			this.onApprovalTaskChanged.SetBinding(Microsoft.SharePoint.WorkflowActions.OnTaskChanged.AfterPropertiesProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind22)));
			this.onApprovalTaskChanged.SetBinding(Microsoft.SharePoint.WorkflowActions.OnTaskChanged.BeforePropertiesProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind7)));
			// 
			// logApprovalNotRequired
			// 
			this.logApprovalNotRequired.Duration = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
			this.logApprovalNotRequired.EventId = Microsoft.SharePoint.Workflow.SPWorkflowHistoryEventType.WorkflowComment;
			this.logApprovalNotRequired.HistoryDescription = "Approval not required!";
			this.logApprovalNotRequired.HistoryOutcome = "";
			this.logApprovalNotRequired.Name = "logApprovalNotRequired";
			this.logApprovalNotRequired.OtherData = "";
			this.logApprovalNotRequired.UserId = -1;
			// 
			// completeApprovalTask
			// 
			this.completeApprovalTask.CorrelationToken = correlationtoken1;
			this.completeApprovalTask.Name = "completeApprovalTask";
			activitybind19.Name = "CRMOffersApprovalWorkflow";
			activitybind19.Path = "ApprovalTaskId";
			activitybind6.Name = "CRMOffersApprovalWorkflow";
			activitybind6.Path = "ApprovalTaskOutcome";
			this.completeApprovalTask.SetBinding(Microsoft.SharePoint.WorkflowActions.CompleteTask.TaskIdProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind19)));
			this.completeApprovalTask.SetBinding(Microsoft.SharePoint.WorkflowActions.CompleteTask.TaskOutcomeProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind6)));
			// 
			// whileNotCompleted
			// 
			this.whileNotCompleted.Activities.Add(this.onApprovalTaskChanged);
			codecondition5.Condition += new System.EventHandler<System.Workflow.Activities.ConditionalEventArgs>(this.whileApprovalTaskNotCompleted);
			this.whileNotCompleted.Condition = codecondition5;
			this.whileNotCompleted.Name = "whileNotCompleted";
			// 
			// createApprovalTask
			// 
			this.createApprovalTask.ContentTypeId = "0x010801005964a1099dca407c960d1cadecf6cb4b";
			this.createApprovalTask.CorrelationToken = correlationtoken1;
			this.createApprovalTask.ListItemId = -1;
			this.createApprovalTask.Name = "createApprovalTask";
			this.createApprovalTask.SpecialPermissions = null;
			activitybind5.Name = "CRMOffersApprovalWorkflow";
			activitybind5.Path = "ApprovalTaskId";
			activitybind3.Name = "CRMOffersApprovalWorkflow";
			activitybind3.Path = "ApprovalTaskProperties";
			this.createApprovalTask.MethodInvoking += new System.EventHandler(this.createApprovalTask_MethodInvoking);
			this.createApprovalTask.SetBinding(Microsoft.SharePoint.WorkflowActions.CreateTaskWithContentType.TaskIdProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind5)));
			this.createApprovalTask.SetBinding(Microsoft.SharePoint.WorkflowActions.CreateTaskWithContentType.TaskPropertiesProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind3)));
			// 
			// ifElse
			// 
			this.ifElse.Activities.Add(this.logApprovalNotRequired);
			this.ifElse.Name = "ifElse";
			// 
			// ifOverEuroAmountLimit
			// 
			this.ifOverEuroAmountLimit.Activities.Add(this.createApprovalTask);
			this.ifOverEuroAmountLimit.Activities.Add(this.whileNotCompleted);
			this.ifOverEuroAmountLimit.Activities.Add(this.completeApprovalTask);
			codecondition1.Condition += new System.EventHandler<System.Workflow.Activities.ConditionalEventArgs>(this.checkOfferEuroAmount);
			this.ifOverEuroAmountLimit.Condition = codecondition1;
			this.ifOverEuroAmountLimit.Name = "ifOverEuroAmountLimit";
			// 
			// logSuccessfullApproval
			// 
			this.logSuccessfullApproval.Duration = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
			this.logSuccessfullApproval.EventId = Microsoft.SharePoint.Workflow.SPWorkflowHistoryEventType.WorkflowCompleted;
			this.logSuccessfullApproval.HistoryDescription = "Approval Workflow Completed";
			this.logSuccessfullApproval.HistoryOutcome = "";
			this.logSuccessfullApproval.Name = "logSuccessfullApproval";
			this.logSuccessfullApproval.OtherData = "";
			this.logSuccessfullApproval.UserId = -1;
			// 
			// CodeAvailableFromCRM
			// 
			activitybind14.Name = "CRMOffersApprovalWorkflow";
			activitybind14.Path = "CRMCode";
			this.CodeAvailableFromCRM.Name = "CodeAvailableFromCRM";
			this.CodeAvailableFromCRM.Invoked += new System.EventHandler<System.Workflow.Activities.ExternalDataEventArgs>(this.CodeAvailableFromCRM_Invoked);
			this.CodeAvailableFromCRM.SetBinding(ObbeNor.SP2010.ExternalCRMService.CRMCodeAvailable.CRMCodeProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind14)));
			// 
			// logOfferSubmittedToCRM
			// 
			this.logOfferSubmittedToCRM.Duration = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
			this.logOfferSubmittedToCRM.EventId = Microsoft.SharePoint.Workflow.SPWorkflowHistoryEventType.WorkflowComment;
			this.logOfferSubmittedToCRM.HistoryDescription = "Offer submitted to CRM";
			this.logOfferSubmittedToCRM.HistoryOutcome = "";
			this.logOfferSubmittedToCRM.Name = "logOfferSubmittedToCRM";
			this.logOfferSubmittedToCRM.OtherData = "";
			this.logOfferSubmittedToCRM.UserId = -1;
			// 
			// submitOfferToCRM
			// 
			activitybind10.Name = "CRMOffersApprovalWorkflow";
			activitybind10.Path = "OfferToCRM";
			this.submitOfferToCRM.Name = "submitOfferToCRM";
			this.submitOfferToCRM.MethodInvoking += new System.EventHandler(this.submitOfferToCRM_MethodInvoking);
			this.submitOfferToCRM.SetBinding(ObbeNor.SP2010.ExternalCRMService.SubmitOffer.itemProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind10)));
			// 
			// checkEuroAmount
			// 
			this.checkEuroAmount.Activities.Add(this.ifOverEuroAmountLimit);
			this.checkEuroAmount.Activities.Add(this.ifElse);
			this.checkEuroAmount.Name = "checkEuroAmount";
			// 
			// onWorkflowActivated
			// 
			activitybind9.Name = "CRMOffersApprovalWorkflow";
			activitybind9.Path = "workflowId";
			correlationtoken2.Name = "workflowToken";
			correlationtoken2.OwnerActivityName = "CRMOffersApprovalWorkflow";
			this.onWorkflowActivated.CorrelationToken = correlationtoken2;
			this.onWorkflowActivated.EventName = "OnWorkflowActivated";
			this.onWorkflowActivated.Name = "onWorkflowActivated";
			activitybind17.Name = "CRMOffersApprovalWorkflow";
			activitybind17.Path = "workflowProperties";
			this.onWorkflowActivated.Invoked += new System.EventHandler<System.Workflow.Activities.ExternalDataEventArgs>(this.onWorkflowActivated_Invoked);
			this.onWorkflowActivated.SetBinding(Microsoft.SharePoint.WorkflowActions.OnWorkflowActivated.WorkflowIdProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind9)));
			this.onWorkflowActivated.SetBinding(Microsoft.SharePoint.WorkflowActions.OnWorkflowActivated.WorkflowPropertiesProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind17)));
			// 
			// CRMOffersApprovalWorkflow
			// 
			this.Activities.Add(this.onWorkflowActivated);
			this.Activities.Add(this.checkEuroAmount);
			this.Activities.Add(this.submitOfferToCRM);
			this.Activities.Add(this.logOfferSubmittedToCRM);
			this.Activities.Add(this.CodeAvailableFromCRM);
			this.Activities.Add(this.logSuccessfullApproval);
			this.Name = "CRMOffersApprovalWorkflow";
			this.CanModifyActivities = false;

		}

		private ObbeNor.SP2010.ExternalCRMService.CRMCodeAvailable CodeAvailableFromCRM;

		private ObbeNor.SP2010.ExternalCRMService.SubmitOffer submitOfferToCRM;

		private Microsoft.SharePoint.WorkflowActions.LogToHistoryListActivity logOfferSubmittedToCRM;

		private Microsoft.SharePoint.WorkflowActions.OnTaskChanged onApprovalTaskChanged;

		private Microsoft.SharePoint.WorkflowActions.LogToHistoryListActivity logApprovalNotRequired;

		private Microsoft.SharePoint.WorkflowActions.CompleteTask completeApprovalTask;

		private System.Workflow.Activities.WhileActivity whileNotCompleted;

		private Microsoft.SharePoint.WorkflowActions.CreateTaskWithContentType createApprovalTask;

		private System.Workflow.Activities.IfElseBranchActivity ifElse;

		private System.Workflow.Activities.IfElseBranchActivity ifOverEuroAmountLimit;

		private Microsoft.SharePoint.WorkflowActions.LogToHistoryListActivity logSuccessfullApproval;

		private System.Workflow.Activities.IfElseActivity checkEuroAmount;

		private Microsoft.SharePoint.WorkflowActions.OnWorkflowActivated onWorkflowActivated;

		#region ApprovalTaskIdProperty

		public static DependencyProperty ApprovalTaskIdProperty = DependencyProperty.Register("ApprovalTaskId", typeof(System.Guid), typeof(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow));

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[Category("Misc")]
		public System.Guid ApprovalTaskId
		{
			get
			{
				return ((System.Guid)(base.GetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.ApprovalTaskIdProperty)));
			}
			set
			{
				base.SetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.ApprovalTaskIdProperty, value);
			}
		}

		#endregion

        #region ApprovalTaskPropertiesProperty

		public static DependencyProperty ApprovalTaskPropertiesProperty = DependencyProperty.Register("ApprovalTaskProperties", typeof(Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties), typeof(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow));

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Misc")]
		public Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties ApprovalTaskProperties
		{
			get
			{
				return ((Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties)(base.GetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.ApprovalTaskPropertiesProperty)));
			}
			set
			{
				base.SetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.ApprovalTaskPropertiesProperty, value);
			}
		}

		#endregion

        #region ApprovalTaskAfterPropertiesProperty

		public static DependencyProperty ApprovalTaskAfterPropertiesProperty = DependencyProperty.Register("ApprovalTaskAfterProperties", typeof(Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties), typeof(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow));

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Misc")]
		public Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties ApprovalTaskAfterProperties
		{
			get
			{
				return ((Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties)(base.GetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.ApprovalTaskAfterPropertiesProperty)));
			}
			set
			{
				base.SetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.ApprovalTaskAfterPropertiesProperty, value);
			}
		}

		#endregion

        #region ApprovalTaskBeforePropertiesProperty

		public static DependencyProperty ApprovalTaskBeforePropertiesProperty = DependencyProperty.Register("ApprovalTaskBeforeProperties", typeof(Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties), typeof(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow));

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Misc")]
		public Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties ApprovalTaskBeforeProperties
		{
			get
			{
				return ((Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties)(base.GetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.ApprovalTaskBeforePropertiesProperty)));
			}
			set
			{
				base.SetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.ApprovalTaskBeforePropertiesProperty, value);
			}
		}

		#endregion

        #region ApprovalTaskOutcomeProperty

		public static DependencyProperty ApprovalTaskOutcomeProperty = DependencyProperty.Register("ApprovalTaskOutcome", typeof(System.String), typeof(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow));

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Misc")]
		public string ApprovalTaskOutcome
		{
			get
			{
				return ((string)(base.GetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.ApprovalTaskOutcomeProperty)));
			}
			set
			{
				base.SetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.ApprovalTaskOutcomeProperty, value);
			}
		}

		#endregion

        #region OfferToCRMProperty

		public static DependencyProperty OfferToCRMProperty = DependencyProperty.Register("OfferToCRM", typeof(ObbeNor.SP2010.ExternalCRMService.Offer), typeof(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow));

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Misc")]
		public ObbeNor.SP2010.ExternalCRMService.Offer OfferToCRM
		{
			get
			{
				return ((ObbeNor.SP2010.ExternalCRMService.Offer)(base.GetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.OfferToCRMProperty)));
			}
			set
			{
				base.SetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.OfferToCRMProperty, value);
			}
		}

		#endregion

        #region CRMCodeProperty

		public static DependencyProperty CRMCodeProperty = DependencyProperty.Register("CRMCode", typeof(System.String), typeof(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow));

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Misc")]
		public string CRMCode
		{
			get
			{
				return ((string)(base.GetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.CRMCodeProperty)));
			}
			set
			{
				base.SetValue(ObbeNor.SP2010.CRMOffersApproval.CRMOffersApprovalWorkflow.CRMOffersApprovalWorkflow.CRMCodeProperty, value);
			}
		}

		#endregion

        /// <summary>
        /// Id of the SharePoint workflow
        /// </summary>
        public Guid workflowId = default(System.Guid);

        /// <summary>
        /// Properties passed while activating the workflow
        /// </summary>
        public SPWorkflowActivationProperties workflowProperties = new SPWorkflowActivationProperties();

        /// <summary>
        /// Association data passed during workflow association
        /// </summary>
        public CRMAssociationDataConfiguration AssociationData;

        /// <summary>
        /// Initiation/start data passed during workflow instantiation
        /// </summary>
        public CRMInitiationDataConfiguration InitiationData;

        /// <summary>
        /// Indicates whether the approval task has been approved or rejected
        /// </summary>
        public bool taskCompleted = false;

    }
}
