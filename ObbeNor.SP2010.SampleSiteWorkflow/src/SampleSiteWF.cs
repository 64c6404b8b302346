/*
 * Defines a SharePoint sequential workflow that waits for its activation event and then writes one
 * comment to the workflow history list. The activation handler sets LogHistoryDescription, and the
 * history activity reads it through a binding. The child order set up in InitializeComponent is
 * what makes sure the text is set before it is logged.
 */
namespace ObbeNor.SP2010.SampleSiteWorkflow.SampleSiteWF
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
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

    public sealed class SampleSiteWF : SequentialWorkflowActivity
    {
        private LogToHistoryListActivity logToHistoryListActivity;
        private OnWorkflowActivated onWorkflowActivated;

        public SampleSiteWF()
        {
            InitializeComponent();
        }

        public static DependencyProperty LogHistoryDescriptionProperty = DependencyProperty.Register("LogHistoryDescription", typeof(System.String), typeof(SampleSiteWF));

        [Category("Misc")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public String LogHistoryDescription
        {
            get
            {
                return ((String)(base.GetValue(SampleSiteWF.LogHistoryDescriptionProperty)));
            }
            set
            {
                base.SetValue(SampleSiteWF.LogHistoryDescriptionProperty, value);
            }
        }
        public Guid workflowId = default(System.Guid);
        /// <summary>
        /// OnWorkflowActivated fills workflowId and this field through bindings whose paths name
        /// them, so renaming either field breaks those string paths.
        /// </summary>
        public SPWorkflowActivationProperties workflowProperties = new SPWorkflowActivationProperties();

        private void onWorkflowActivated_Invoked(object sender, ExternalDataEventArgs e)
        {
            LogHistoryDescription = "This is a sample site-level workflow!";
        }

        [DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            ActivityBind descriptionBind = new ActivityBind();
            ActivityBind workflowIdBind = new ActivityBind();
            CorrelationToken workflowToken = new CorrelationToken();
            ActivityBind workflowPropertiesBind = new ActivityBind();
            this.logToHistoryListActivity = new LogToHistoryListActivity();
            this.onWorkflowActivated = new OnWorkflowActivated();
            // 
            // logToHistoryListActivity
            // 
            this.logToHistoryListActivity.Duration = TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.logToHistoryListActivity.EventId = SPWorkflowHistoryEventType.WorkflowComment;
            descriptionBind.Name = "SampleSiteWF";
            descriptionBind.Path = "LogHistoryDescription";
            this.logToHistoryListActivity.HistoryOutcome = "";
            this.logToHistoryListActivity.Name = "logToHistoryListActivity";
            this.logToHistoryListActivity.OtherData = "";
            this.logToHistoryListActivity.UserId = -1;
            this.logToHistoryListActivity.SetBinding(LogToHistoryListActivity.HistoryDescriptionProperty, descriptionBind);
            // 
            // onWorkflowActivated
            // 
            workflowIdBind.Name = "SampleSiteWF";
            workflowIdBind.Path = "workflowId";
            workflowToken.Name = "workflowToken";
            workflowToken.OwnerActivityName = "SampleSiteWF";
            this.onWorkflowActivated.CorrelationToken = workflowToken;
            this.onWorkflowActivated.EventName = "OnWorkflowActivated";
            this.onWorkflowActivated.Name = "onWorkflowActivated";
            workflowPropertiesBind.Name = "SampleSiteWF";
            workflowPropertiesBind.Path = "workflowProperties";
            this.onWorkflowActivated.Invoked += new EventHandler<ExternalDataEventArgs>(this.onWorkflowActivated_Invoked);
            this.onWorkflowActivated.SetBinding(OnWorkflowActivated.WorkflowIdProperty, workflowIdBind);
            this.onWorkflowActivated.SetBinding(OnWorkflowActivated.WorkflowPropertiesProperty, workflowPropertiesBind);
            // 
            // SampleSiteWF
            // 
            this.Activities.Add(this.onWorkflowActivated);
            this.Activities.Add(this.logToHistoryListActivity);
            this.Name = "SampleSiteWF";
            this.CanModifyActivities = false;
        }

    }
}
