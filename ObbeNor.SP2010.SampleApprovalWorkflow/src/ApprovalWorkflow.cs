/*
 * Runs a SharePoint approval: on activation it creates one approval task, waits through repeated
 * item-change events until the item's moderation status reads Approved or Rejected, then completes
 * that task and logs the final status to the workflow history. The task id and properties live in
 * dependency properties bound to both the create and complete activities, and these share one task
 * correlation token. The repeatWhile flag and the status text are written by the item-change
 * handler and read by the loop condition and the history entry.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.WorkflowActions;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;

namespace ObbeNor.SP2010.SampleApprovalWorkflow
{
	public sealed class ApprovalWorkflow : SequentialWorkflowActivity
	{
		public ApprovalWorkflow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Both createApprovalTask and completeApprovalTask bind their TaskId to this, so the
		/// complete step acts on the task that was created.
		/// </summary>
		public static DependencyProperty ApprovalTaskIdProperty = DependencyProperty.Register("ApprovalTaskId", typeof(System.Guid), typeof(ObbeNor.SP2010.SampleApprovalWorkflow.ApprovalWorkflow));

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Misc")]
		[Browsable(true)]
		public System.Guid ApprovalTaskId
		{
			get
			{
				return ((System.Guid)(base.GetValue(ObbeNor.SP2010.SampleApprovalWorkflow.ApprovalWorkflow.ApprovalTaskIdProperty)));
			}
			set
			{
				base.SetValue(ObbeNor.SP2010.SampleApprovalWorkflow.ApprovalWorkflow.ApprovalTaskIdProperty, value);
			}
		}

		public static DependencyProperty ApprovalTaskPropertiesProperty = DependencyProperty.Register("ApprovalTaskProperties", typeof(Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties), typeof(ObbeNor.SP2010.SampleApprovalWorkflow.ApprovalWorkflow));

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Misc")]
		[Browsable(true)]
		public Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties ApprovalTaskProperties
		{
			get
			{
				return ((Microsoft.SharePoint.Workflow.SPWorkflowTaskProperties)(base.GetValue(ObbeNor.SP2010.SampleApprovalWorkflow.ApprovalWorkflow.ApprovalTaskPropertiesProperty)));
			}
			set
			{
				base.SetValue(ObbeNor.SP2010.SampleApprovalWorkflow.ApprovalWorkflow.ApprovalTaskPropertiesProperty, value);
			}
		}

		public Guid workflowId = default(System.Guid);

		/// <summary>
		/// Filled through the OnWorkflowActivated binding. The item-change handler reads the
		/// current item's moderation status from it.
		/// </summary>
		public SPWorkflowActivationProperties workflowProperties = new Microsoft.SharePoint.Workflow.SPWorkflowActivationProperties();

		private OnWorkflowItemChanged onOfferItemChanged;

		/// <summary>
		/// Bound to the history description, so the logged text is the last status that was read.
		/// </summary>
		public String currentModerationStatusText;

		/// <summary>
		/// Starts true so that the while condition, which is checked before the first pass, lets
		/// the loop wait for at least one item change.
		/// </summary>
		public bool repeatWhile = true;

		private LogToHistoryListActivity logToHistory;

		private WhileActivity whileApprovalInProgress;

		private CreateTask createApprovalTask;

		private CompleteTask completeApprovalTask;

		private OnWorkflowActivated onWorkflowActivated;

		[DebuggerNonUserCode]
		private void InitializeComponent()
		{
			this.CanModifyActivities = true;
			System.Workflow.Runtime.CorrelationToken correlationtoken1 = new System.Workflow.Runtime.CorrelationToken();
			System.Workflow.ComponentModel.ActivityBind activitybind1 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.Runtime.CorrelationToken correlationtoken2 = new System.Workflow.Runtime.CorrelationToken();
			System.Workflow.ComponentModel.ActivityBind activitybind2 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.Activities.CodeCondition codecondition1 = new System.Workflow.Activities.CodeCondition();
			System.Workflow.ComponentModel.ActivityBind activitybind3 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind4 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind5 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind6 = new System.Workflow.ComponentModel.ActivityBind();
			this.onOfferItemChanged = new Microsoft.SharePoint.WorkflowActions.OnWorkflowItemChanged();
			this.logToHistory = new Microsoft.SharePoint.WorkflowActions.LogToHistoryListActivity();
			this.completeApprovalTask = new Microsoft.SharePoint.WorkflowActions.CompleteTask();
			this.whileApprovalInProgress = new System.Workflow.Activities.WhileActivity();
			this.createApprovalTask = new Microsoft.SharePoint.WorkflowActions.CreateTask();
			this.onWorkflowActivated = new Microsoft.SharePoint.WorkflowActions.OnWorkflowActivated();
			// 
			// onOfferItemChanged
			// 
			this.onOfferItemChanged.AfterProperties = null;
			this.onOfferItemChanged.BeforeProperties = null;
			correlationtoken1.Name = "workflowToken";
			correlationtoken1.OwnerActivityName = "ApprovalWorkflow";
			this.onOfferItemChanged.CorrelationToken = correlationtoken1;
			this.onOfferItemChanged.Name = "onOfferItemChanged";
			this.onOfferItemChanged.Invoked += new System.EventHandler<System.Workflow.Activities.ExternalDataEventArgs>(this.onOfferItemChanged_Invoked);
			// 
			// logToHistory
			// 
			this.logToHistory.Duration = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
			this.logToHistory.EventId = Microsoft.SharePoint.Workflow.SPWorkflowHistoryEventType.WorkflowComment;
			activitybind1.Name = "ApprovalWorkflow";
			activitybind1.Path = "currentModerationStatusText";
			this.logToHistory.HistoryOutcome = "";
			this.logToHistory.Name = "logToHistory";
			this.logToHistory.OtherData = "";
			this.logToHistory.UserId = -1;
			this.logToHistory.SetBinding(Microsoft.SharePoint.WorkflowActions.LogToHistoryListActivity.HistoryDescriptionProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind1)));
			// 
			// completeApprovalTask
			// 
			correlationtoken2.Name = "taskToken";
			correlationtoken2.OwnerActivityName = "ApprovalWorkflow";
			this.completeApprovalTask.CorrelationToken = correlationtoken2;
			this.completeApprovalTask.Name = "completeApprovalTask";
			activitybind2.Name = "ApprovalWorkflow";
			activitybind2.Path = "ApprovalTaskId";
			this.completeApprovalTask.TaskOutcome = "Evaluation completed!";
			this.completeApprovalTask.SetBinding(Microsoft.SharePoint.WorkflowActions.CompleteTask.TaskIdProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind2)));
			// 
			// whileApprovalInProgress
			// 
			this.whileApprovalInProgress.Activities.Add(this.onOfferItemChanged);
			codecondition1.Condition += new System.EventHandler<System.Workflow.Activities.ConditionalEventArgs>(this.waitForOutcome);
			this.whileApprovalInProgress.Condition = codecondition1;
			this.whileApprovalInProgress.Name = "whileApprovalInProgress";
			// 
			// createApprovalTask
			// 
			this.createApprovalTask.CorrelationToken = correlationtoken2;
			this.createApprovalTask.ListItemId = -1;
			this.createApprovalTask.Name = "createApprovalTask";
			this.createApprovalTask.SpecialPermissions = null;
			activitybind3.Name = "ApprovalWorkflow";
			activitybind3.Path = "ApprovalTaskId";
			activitybind4.Name = "ApprovalWorkflow";
			activitybind4.Path = "ApprovalTaskProperties";
			this.createApprovalTask.MethodInvoking += new System.EventHandler(this.createApprovalTask_MethodInvoking);
			this.createApprovalTask.SetBinding(Microsoft.SharePoint.WorkflowActions.CreateTask.TaskIdProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind3)));
			this.createApprovalTask.SetBinding(Microsoft.SharePoint.WorkflowActions.CreateTask.TaskPropertiesProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind4)));
			// 
			// onWorkflowActivated
			// 
			this.onWorkflowActivated.CorrelationToken = correlationtoken1;
			this.onWorkflowActivated.EventName = "OnWorkflowActivated";
			this.onWorkflowActivated.Name = "onWorkflowActivated";
			activitybind5.Name = "ApprovalWorkflow";
			activitybind5.Path = "workflowId";
			activitybind6.Name = "ApprovalWorkflow";
			activitybind6.Path = "workflowProperties";
			this.onWorkflowActivated.Invoked += new System.EventHandler<System.Workflow.Activities.ExternalDataEventArgs>(this.onWorkflowActivated_Invoked);
			this.onWorkflowActivated.SetBinding(Microsoft.SharePoint.WorkflowActions.OnWorkflowActivated.WorkflowIdProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind5)));
			this.onWorkflowActivated.SetBinding(Microsoft.SharePoint.WorkflowActions.OnWorkflowActivated.WorkflowPropertiesProperty, ((System.Workflow.ComponentModel.ActivityBind)(activitybind6)));
			// 
			// ApprovalWorkflow
			// 
			this.Activities.Add(this.onWorkflowActivated);
			this.Activities.Add(this.createApprovalTask);
			this.Activities.Add(this.whileApprovalInProgress);
			this.Activities.Add(this.completeApprovalTask);
			this.Activities.Add(this.logToHistory);
			this.Name = "ApprovalWorkflow";
			this.CanModifyActivities = false;
		}

		private void onWorkflowActivated_Invoked(object sender, ExternalDataEventArgs e)
		{
		}

		private void createApprovalTask_MethodInvoking(object sender, EventArgs e)
		{
			// A fresh id for each run. CreateTask returns it through the binding, and CompleteTask
			// reuses it later.
			ApprovalTaskId = Guid.NewGuid();
			ApprovalTaskProperties = new SPWorkflowTaskProperties();
			ApprovalTaskProperties.AssignedTo = "EXAMPLEDOMAIN\\Approver";
			ApprovalTaskProperties.Description = "Please approve this offer";
			ApprovalTaskProperties.DueDate = DateTime.Now.AddDays(10);
			ApprovalTaskProperties.SendEmailNotification = true;
			ApprovalTaskProperties.Title = "Please approve this offer";
		}

		private void waitForOutcome(object sender, ConditionalEventArgs e)
		{
			// True keeps the loop waiting for another item change. False exits the loop and moves
			// on to completeApprovalTask.
			e.Result = repeatWhile;
		}

		private void onOfferItemChanged_Invoked(object sender, ExternalDataEventArgs e)
		{
			// Grab desired properties
			currentModerationStatusText = SPFieldModStat.TextFieldValueFromValue(workflowProperties.Item[FieldsIds.ModerationStatusFieldId]);

			// Check for approved or rejected    
			if (currentModerationStatusText == "Approved" || currentModerationStatusText == "Rejected")
			{
				// For example, "Pending" keeps the loop going, while "Rejected" ends it.
				this.repeatWhile = false;
			}
			else
			{
				repeatWhile = true;
			}
		}
	}
}
