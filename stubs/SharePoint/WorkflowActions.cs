// Stand-in for SharePoint's workflow activities (Microsoft.SharePoint.WorkflowActions): they
// wait for SharePoint's events and create, complete and log to the workflow's task and history
// lists in the farm file.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using Microsoft.SharePoint.Workflow;

namespace Microsoft.SharePoint.WorkflowActions
{
    // What a SharePoint Designer workflow hands its actions and conditions.
    public class WorkflowContext
    {
        internal WorkflowContext(SPWeb web)
        {
            Site = web.Site;
            Web = web;
        }

        public SPSite Site { get; private set; }

        public SPWeb Web { get; private set; }
    }

    public static class Helper
    {
        // A list id given as a Guid string or as the list's title.
        public static Guid GetListGuid(WorkflowContext context, string listId)
        {
            Guid id;
            return Guid.TryParse(listId, out id) ? id : context.Web.Lists[listId].ID;
        }
    }

    public sealed class OnWorkflowActivated : HandleExternalEventActivity
    {
        public static DependencyProperty WorkflowIdProperty = DependencyProperty.Register("WorkflowId", typeof(Guid), typeof(OnWorkflowActivated));
        public static DependencyProperty WorkflowPropertiesProperty = DependencyProperty.Register("WorkflowProperties", typeof(SPWorkflowActivationProperties), typeof(OnWorkflowActivated));

        public OnWorkflowActivated()
        {
            InterfaceType = typeof(ISharePointService);
            EventName = "OnWorkflowActivated";
        }

        protected override void OnInvoked(EventArgs e)
        {
            var args = (SPActivationEventArgs)e;
            SetValue(WorkflowIdProperty, args.InstanceId);
            SetValue(WorkflowPropertiesProperty, args.Properties);
        }
    }

    public sealed class OnWorkflowItemChanged : HandleExternalEventActivity
    {
        public OnWorkflowItemChanged()
        {
            InterfaceType = typeof(IListItemService);
            EventName = "OnItemChanged";
        }

        public Hashtable BeforeProperties { get; set; }

        public Hashtable AfterProperties { get; set; }

        protected override void OnInvoked(EventArgs e)
        {
            var args = (SPItemEventArgs)e;
            BeforeProperties = args.BeforeProperties;
            AfterProperties = args.AfterProperties;
        }
    }

    public sealed class OnTaskChanged : HandleExternalEventActivity
    {
        public static DependencyProperty TaskIdProperty = DependencyProperty.Register("TaskId", typeof(Guid), typeof(OnTaskChanged));
        public static DependencyProperty BeforePropertiesProperty = DependencyProperty.Register("BeforeProperties", typeof(SPWorkflowTaskProperties), typeof(OnTaskChanged));
        public static DependencyProperty AfterPropertiesProperty = DependencyProperty.Register("AfterProperties", typeof(SPWorkflowTaskProperties), typeof(OnTaskChanged));

        public OnTaskChanged()
        {
            InterfaceType = typeof(ITaskService);
            EventName = "OnTaskChanged";
        }

        public string Executor { get; set; }

        protected override void OnInvoked(EventArgs e)
        {
            var args = (SPTaskServiceEventArgs)e;
            SetValue(TaskIdProperty, args.TaskId);
            SetValue(BeforePropertiesProperty, args.BeforeProperties);
            SetValue(AfterPropertiesProperty, args.AfterProperties);
            Executor = args.Executor;
        }
    }

    // Creates the task in the web's Tasks list after MethodInvoking has set its id and properties.
    public class CreateTask : CallExternalMethodActivity
    {
        public static DependencyProperty TaskIdProperty = DependencyProperty.Register("TaskId", typeof(Guid), typeof(CreateTask));
        public static DependencyProperty TaskPropertiesProperty = DependencyProperty.Register("TaskProperties", typeof(SPWorkflowTaskProperties), typeof(CreateTask));

        public int ListItemId { get; set; }

        public HybridDictionary SpecialPermissions { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            base.Execute(executionContext);
            var properties = (SPWorkflowTaskProperties)GetValue(TaskPropertiesProperty);
            SPWorkflowActivationProperties workflow = SPWorkflowManager.Current;
            // The task always goes to the web's Tasks list, SpecialPermissions is not applied and
            // ListItemId is never set, while SharePoint's activity uses the workflow's task list,
            // gives the task those permissions and sets ListItemId to the new item's id.
            SPList tasks = SPWorkflowManager.EnsureList(workflow.Web, "Tasks", SPListTemplateType.Tasks);
            tasks.AddItem("Title", properties.Title, "AssignedTo", properties.AssignedTo, "Body", properties.Description,
                "DueDate", properties.DueDate.ToString("s"), "Status", "Not Started", "PercentComplete", 0,
                "TaskId", GetValue(TaskIdProperty), "WorkflowInstanceID", WorkflowEnvironment.WorkflowInstanceId);
            return ActivityExecutionStatus.Closed;
        }
    }

    public class CreateTaskWithContentType : CreateTask
    {
        /// <summary>
        /// Never read in this stub, so the task gets no content type, while SharePoint's activity
        /// creates the task with this content type.
        /// </summary>
        public string ContentTypeId { get; set; }
    }

    public sealed class CompleteTask : CallExternalMethodActivity
    {
        public static DependencyProperty TaskIdProperty = DependencyProperty.Register("TaskId", typeof(Guid), typeof(CompleteTask));
        public static DependencyProperty TaskOutcomeProperty = DependencyProperty.Register("TaskOutcome", typeof(string), typeof(CompleteTask));

        public string TaskOutcome
        {
            get { return (string)GetValue(TaskOutcomeProperty); }
            set { SetValue(TaskOutcomeProperty, value); }
        }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            base.Execute(executionContext);
            SPListItem task = SPWorkflowManager.FindTask(SPWorkflowManager.Current.Web, (Guid)GetValue(TaskIdProperty));
            task.Element.SetAttributeValue("Status", "Completed");
            task.Element.SetAttributeValue("PercentComplete", 1);
            task.Element.SetAttributeValue("WorkflowOutcome", TaskOutcome);
            FarmStore.Save();
            return ActivityExecutionStatus.Closed;
        }
    }

    public sealed class LogToHistoryListActivity : Activity
    {
        public static DependencyProperty HistoryDescriptionProperty = DependencyProperty.Register("HistoryDescription", typeof(string), typeof(LogToHistoryListActivity));

        public TimeSpan Duration { get; set; }

        public SPWorkflowHistoryEventType EventId { get; set; }

        public string HistoryDescription
        {
            get { return (string)GetValue(HistoryDescriptionProperty); }
            set { SetValue(HistoryDescriptionProperty, value); }
        }

        public string HistoryOutcome { get; set; }

        public string OtherData { get; set; }

        public int UserId { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            SPWorkflowActivationProperties workflow = SPWorkflowManager.Current;
            SPList history = SPWorkflowManager.EnsureList(workflow.Web, "Workflow History", SPListTemplateType.WorkflowHistory);
            // Duration, OtherData and UserId are not written and the entry's user is always the
            // originator, while SharePoint's activity records all three and takes the entry's user
            // from UserId.
            history.AddItem("Description", HistoryDescription, "Outcome", HistoryOutcome, "Event", EventId,
                "WorkflowInstance", WorkflowEnvironment.WorkflowInstanceId, "User", workflow.OriginatorUser.LoginName,
                "Occurred", DateTime.Now.ToString("s"));
            return ActivityExecutionStatus.Closed;
        }
    }
}
