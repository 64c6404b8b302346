namespace ObbeNor.SP2010.FormsApprovalWorkflow.OffersApprovalWorkflow
{
    using System;
    using System.Workflow.ComponentModel;
    using System.Workflow.Runtime;
    using System.Workflow.Activities;
    using Microsoft.SharePoint.Workflow;
    using Microsoft.SharePoint.WorkflowActions;

    public sealed partial class OffersApprovalWorkflow
    {
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            ActivityBind activitybind1 = new ActivityBind();
            ActivityBind activitybind2 = new ActivityBind();
            CorrelationToken correlationtoken1 = new CorrelationToken();
            ActivityBind activitybind3 = new ActivityBind();
            ActivityBind activitybind4 = new ActivityBind();
            ActivityBind activitybind5 = new ActivityBind();
            CodeCondition codecondition1 = new CodeCondition();
            ActivityBind activitybind6 = new ActivityBind();
            ActivityBind activitybind7 = new ActivityBind();
            CodeCondition codecondition2 = new CodeCondition();
            ActivityBind activitybind8 = new ActivityBind();
            CorrelationToken correlationtoken2 = new CorrelationToken();
            ActivityBind activitybind9 = new ActivityBind();
            this.onApprovalTaskChanged = new OnTaskChanged();
            this.logApprovalNotRequired = new LogToHistoryListActivity();
            this.completeApprovalTask = new CompleteTask();
            this.whileNotCompleted = new WhileActivity();
            this.createApprovalTask = new CreateTaskWithContentType();
            this.ifElse = new IfElseBranchActivity();
            this.ifOverEuroAmountLimit = new IfElseBranchActivity();
            this.logSuccessfullApproval = new LogToHistoryListActivity();
            this.checkEuroAmount = new IfElseActivity();
            this.onWorkflowActivated = new OnWorkflowActivated();
            // 
            // onApprovalTaskChanged
            // 
            activitybind1.Name = "OffersApprovalWorkflow";
            activitybind1.Path = "ApprovalTaskAfterProperties";
            activitybind2.Name = "OffersApprovalWorkflow";
            activitybind2.Path = "ApprovalTaskBeforeProperties";
            correlationtoken1.Name = "approvalTaskToken";
            correlationtoken1.OwnerActivityName = "OffersApprovalWorkflow";
            this.onApprovalTaskChanged.CorrelationToken = correlationtoken1;
            this.onApprovalTaskChanged.Executor = null;
            this.onApprovalTaskChanged.Name = "onApprovalTaskChanged";
            activitybind3.Name = "OffersApprovalWorkflow";
            activitybind3.Path = "ApprovalTaskId";
            this.onApprovalTaskChanged.Invoked += new EventHandler<ExternalDataEventArgs>(this.onApprovalTaskChanged_Invoked);
            this.onApprovalTaskChanged.SetBinding(OnTaskChanged.AfterPropertiesProperty, activitybind1);
            this.onApprovalTaskChanged.SetBinding(OnTaskChanged.BeforePropertiesProperty, activitybind2);
            this.onApprovalTaskChanged.SetBinding(OnTaskChanged.TaskIdProperty, activitybind3);
            // 
            // logApprovalNotRequired
            // 
            this.logApprovalNotRequired.Duration = TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.logApprovalNotRequired.EventId = SPWorkflowHistoryEventType.WorkflowComment;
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
            activitybind4.Name = "OffersApprovalWorkflow";
            activitybind4.Path = "ApprovalTaskId";
            activitybind5.Name = "OffersApprovalWorkflow";
            activitybind5.Path = "ApprovalTaskOutcome";
            this.completeApprovalTask.SetBinding(CompleteTask.TaskIdProperty, activitybind4);
            this.completeApprovalTask.SetBinding(CompleteTask.TaskOutcomeProperty, activitybind5);
            // 
            // whileNotCompleted
            // 
            this.whileNotCompleted.Activities.Add(this.onApprovalTaskChanged);
            codecondition1.Condition += new EventHandler<ConditionalEventArgs>(this.whileApprovalTaskNotCompleted);
            this.whileNotCompleted.Condition = codecondition1;
            this.whileNotCompleted.Name = "whileNotCompleted";
            // 
            // createApprovalTask
            // 
            this.createApprovalTask.ContentTypeId = "0x010801001ee27bf9c4974b87b1e0f25fa677d6f8";
            this.createApprovalTask.CorrelationToken = correlationtoken1;
            this.createApprovalTask.ListItemId = -1;
            this.createApprovalTask.Name = "createApprovalTask";
            this.createApprovalTask.SpecialPermissions = null;
            activitybind6.Name = "OffersApprovalWorkflow";
            activitybind6.Path = "ApprovalTaskId";
            activitybind7.Name = "OffersApprovalWorkflow";
            activitybind7.Path = "ApprovalTaskProperties";
            this.createApprovalTask.MethodInvoking += new EventHandler(this.createApprovalTask_MethodInvoking);
            this.createApprovalTask.SetBinding(CreateTaskWithContentType.TaskIdProperty, activitybind6);
            this.createApprovalTask.SetBinding(CreateTaskWithContentType.TaskPropertiesProperty, activitybind7);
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
            codecondition2.Condition += new EventHandler<ConditionalEventArgs>(this.checkOfferEuroAmount);
            this.ifOverEuroAmountLimit.Condition = codecondition2;
            this.ifOverEuroAmountLimit.Name = "ifOverEuroAmountLimit";
            // 
            // logSuccessfullApproval
            // 
            this.logSuccessfullApproval.Duration = TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.logSuccessfullApproval.EventId = SPWorkflowHistoryEventType.WorkflowCompleted;
            this.logSuccessfullApproval.HistoryDescription = "Approval Workflow Completed";
            this.logSuccessfullApproval.HistoryOutcome = "";
            this.logSuccessfullApproval.Name = "logSuccessfullApproval";
            this.logSuccessfullApproval.OtherData = "";
            this.logSuccessfullApproval.UserId = -1;
            // 
            // checkEuroAmount
            // 
            this.checkEuroAmount.Activities.Add(this.ifOverEuroAmountLimit);
            this.checkEuroAmount.Activities.Add(this.ifElse);
            this.checkEuroAmount.Name = "checkEuroAmount";
            // 
            // onWorkflowActivated
            // 
            activitybind8.Name = "OffersApprovalWorkflow";
            activitybind8.Path = "workflowId";
            correlationtoken2.Name = "workflowToken";
            correlationtoken2.OwnerActivityName = "OffersApprovalWorkflow";
            this.onWorkflowActivated.CorrelationToken = correlationtoken2;
            this.onWorkflowActivated.EventName = "OnWorkflowActivated";
            this.onWorkflowActivated.Name = "onWorkflowActivated";
            activitybind9.Name = "OffersApprovalWorkflow";
            activitybind9.Path = "workflowProperties";
            this.onWorkflowActivated.Invoked += new EventHandler<ExternalDataEventArgs>(this.onWorkflowActivated_Invoked);
            this.onWorkflowActivated.SetBinding(OnWorkflowActivated.WorkflowIdProperty, activitybind8);
            this.onWorkflowActivated.SetBinding(OnWorkflowActivated.WorkflowPropertiesProperty, activitybind9);
            // 
            // OffersApprovalWorkflow
            // 
            this.Activities.Add(this.onWorkflowActivated);
            this.Activities.Add(this.checkEuroAmount);
            this.Activities.Add(this.logSuccessfullApproval);
            this.Name = "OffersApprovalWorkflow";
            this.CanModifyActivities = false;
        }

        private LogToHistoryListActivity logApprovalNotRequired;
        private CompleteTask completeApprovalTask;
        private LogToHistoryListActivity logSuccessfullApproval;
        private OnTaskChanged onApprovalTaskChanged;
        private WhileActivity whileNotCompleted;
        private IfElseBranchActivity ifElse;
        private IfElseBranchActivity ifOverEuroAmountLimit;
        private IfElseActivity checkEuroAmount;
        private CreateTaskWithContentType createApprovalTask;
        private OnWorkflowActivated onWorkflowActivated;
    }
}
