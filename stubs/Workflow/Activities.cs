// Stand-in for Workflow Foundation 3's System.Workflow.Activities: the sequential workflow,
// IfElse and While with code conditions, and the activities that call a local service's method
// or wait for its event.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;

namespace System.Workflow.Activities
{
    public class SequenceActivity : CompositeActivity
    {
    }

    public class SequentialWorkflowActivity : SequenceActivity
    {
    }

    public abstract class ActivityCondition : DependencyObject
    {
        public abstract bool Evaluate(Activity activity, IServiceProvider provider);
    }

    public class ConditionalEventArgs : EventArgs
    {
        public bool Result { get; set; }
    }

    public class CodeCondition : ActivityCondition
    {
        public event EventHandler<ConditionalEventArgs> Condition;

        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            var e = new ConditionalEventArgs();
            if (Condition != null)
                Condition(activity, e);
            return e.Result;
        }
    }

    public class IfElseBranchActivity : SequenceActivity
    {
        public ActivityCondition Condition { get; set; }
    }

    // Runs the first branch whose condition holds or that has none.
    public class IfElseActivity : CompositeActivity
    {
        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            IfElseBranchActivity branch = Activities.Cast<IfElseBranchActivity>()
                .FirstOrDefault(b => b.Condition == null || b.Condition.Evaluate(b, executionContext));
            if (branch != null)
                branch.Execute(executionContext);
            return ActivityExecutionStatus.Closed;
        }
    }

    public class WhileActivity : CompositeActivity
    {
        public ActivityCondition Condition { get; set; }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            while (Condition.Evaluate(this, executionContext))
                Activities[0].Execute(executionContext);
            return ActivityExecutionStatus.Closed;
        }
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class ExternalDataExchangeAttribute : Attribute
    {
    }

    [Serializable]
    public class ExternalDataEventArgs : EventArgs
    {
        public ExternalDataEventArgs(Guid instanceId)
        {
            InstanceId = instanceId;
        }

        public Guid InstanceId { get; set; }

        public IPendingWork WorkHandler { get; set; }

        public object WorkItem { get; set; }

        public string Identity { get; set; }
    }

    public class MessageEventSubscription
    {
    }

    public sealed class WorkflowParameterBinding
    {
        public WorkflowParameterBinding(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; private set; }

        public object Value { get; set; }
    }

    public sealed class WorkflowParameterBindingCollection : KeyedCollection<string, WorkflowParameterBinding>
    {
        protected override string GetKeyForItem(WorkflowParameterBinding item)
        {
            return item.ParameterName;
        }
    }

    // Raises MethodInvoking, then calls the method on the local service that implements
    // InterfaceType with the parameter bindings' values.
    public class CallExternalMethodActivity : Activity
    {
        public CallExternalMethodActivity()
        {
            ParameterBindings = new WorkflowParameterBindingCollection();
        }

        public virtual Type InterfaceType { get; set; }

        public virtual string MethodName { get; set; }

        public virtual CorrelationToken CorrelationToken { get; set; }

        public WorkflowParameterBindingCollection ParameterBindings { get; private set; }

        public event EventHandler MethodInvoking;

        protected virtual void OnMethodInvoking(EventArgs e)
        {
        }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            if (MethodInvoking != null)
                MethodInvoking(this, EventArgs.Empty);
            OnMethodInvoking(EventArgs.Empty);
            // With no InterfaceType this stub skips the call and just closes; WF3 validation
            // rejects a CallExternalMethodActivity without one.
            if (InterfaceType != null)
            {
                object service = executionContext.GetService(InterfaceType);
                if (service == null)
                    throw new InvalidOperationException("Service " + InterfaceType.FullName + " is not registered with the runtime.");
                MethodInfo method = InterfaceType.GetMethod(MethodName);
                method.Invoke(service, method.GetParameters()
                    .Select(p => ParameterBindings.Contains(p.Name) ? ParameterBindings[p.Name].Value : null).ToArray());
            }
            return ActivityExecutionStatus.Closed;
        }
    }

    // Waits for the event of InterfaceType named EventName for this instance, then raises Invoked
    // with its arguments.
    public class HandleExternalEventActivity : Activity
    {
        public virtual Type InterfaceType { get; set; }

        public virtual string EventName { get; set; }

        public virtual CorrelationToken CorrelationToken { get; set; }

        public event EventHandler<ExternalDataEventArgs> Invoked;

        protected virtual void OnInvoked(EventArgs e)
        {
        }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Events are matched by interface and name only, ignoring CorrelationToken, unlike
            // WF3, which also matches correlation values.
            ExternalDataEventArgs e = executionContext.Instance.WaitForEvent(InterfaceType, EventName);
            OnInvoked(e);
            if (Invoked != null)
                Invoked(this, e);
            return ActivityExecutionStatus.Closed;
        }
    }
}
