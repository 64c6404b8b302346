// Stand-in for Workflow Foundation 3's System.Workflow.ComponentModel: activities, dependency
// properties with ActivityBind to the root's fields and properties, and sequential execution.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace System.Workflow.ComponentModel
{
    public sealed class DependencyProperty
    {
        DependencyProperty(Type propertyType)
        {
            PropertyType = propertyType;
        }

        public Type PropertyType { get; private set; }

        /// <summary>
        /// The name and ownerType are ignored here, unlike WF3, which registers the property under
        /// them and rejects a second registration of the same name.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
        {
            return new DependencyProperty(propertyType);
        }
    }

    public abstract class DependencyObject
    {
        readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();
        readonly Dictionary<DependencyProperty, ActivityBind> bindings = new Dictionary<DependencyProperty, ActivityBind>();

        public object GetValue(DependencyProperty dependencyProperty)
        {
            ActivityBind bind;
            if (bindings.TryGetValue(dependencyProperty, out bind))
                return bind.GetRuntimeValue((Activity)this);
            object value;
            if (values.TryGetValue(dependencyProperty, out value))
                return value;
            return dependencyProperty.PropertyType.IsValueType ? Activator.CreateInstance(dependencyProperty.PropertyType) : null;
        }

        public void SetValue(DependencyProperty dependencyProperty, object value)
        {
            ActivityBind bind;
            if (bindings.TryGetValue(dependencyProperty, out bind))
                bind.SetRuntimeValue((Activity)this, value);
            else
                values[dependencyProperty] = value;
        }

        public void SetBinding(DependencyProperty dependencyProperty, ActivityBind bind)
        {
            bindings[dependencyProperty] = bind;
        }
    }

    // Binds a property to the field or property named by Path of the activity named by Name.
    public sealed class ActivityBind
    {
        public string Name { get; set; }

        public string Path { get; set; }

        MemberInfo Member(Activity activity, out object target)
        {
            target = activity.RootActivity.GetActivityByName(Name);
            if (target == null)
                throw new InvalidOperationException("Activity '" + Name + "' of the binding does not exist.");
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            return (MemberInfo)target.GetType().GetField(Path, flags) ?? target.GetType().GetProperty(Path, flags);
        }

        public object GetRuntimeValue(Activity activity)
        {
            object target;
            MemberInfo member = Member(activity, out target);
            var field = member as FieldInfo;
            return field != null ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target, null);
        }

        public void SetRuntimeValue(Activity activity, object value)
        {
            object target;
            MemberInfo member = Member(activity, out target);
            var field = member as FieldInfo;
            if (field != null)
                field.SetValue(target, value);
            else
                ((PropertyInfo)member).SetValue(target, value, null);
        }
    }

    public enum ActivityExecutionStatus
    {
        Initialized,
        Executing,
        Canceling,
        Closed,
        Compensating,
        Faulting
    }

    public class Activity : DependencyObject
    {
        public string Name { get; set; }

        public CompositeActivity Parent { get; internal set; }

        internal Activity RootActivity
        {
            get { return Parent == null ? this : Parent.RootActivity; }
        }

        public virtual Activity GetActivityByName(string activityQualifiedName)
        {
            return Name == activityQualifiedName ? this : null;
        }

        protected internal virtual ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            return ActivityExecutionStatus.Closed;
        }
    }

    public class CompositeActivity : Activity
    {
        public CompositeActivity()
        {
            Activities = new ActivityCollection(this);
        }

        public ActivityCollection Activities { get; private set; }

        protected internal bool CanModifyActivities { get; set; }

        public override Activity GetActivityByName(string activityQualifiedName)
        {
            return base.GetActivityByName(activityQualifiedName)
                ?? Activities.Select(a => a.GetActivityByName(activityQualifiedName)).FirstOrDefault(a => a != null);
        }

        // Runs the children in order.
        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Every composite here runs its children in order; in WF3 a plain CompositeActivity
            // does not run them, only sequence-style activities do.
            foreach (Activity child in Activities.ToList())
                child.Execute(executionContext);
            return ActivityExecutionStatus.Closed;
        }
    }

    public sealed class ActivityCollection : Collection<Activity>
    {
        readonly CompositeActivity owner;

        internal ActivityCollection(CompositeActivity owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Activity item)
        {
            // There is no CanModifyActivities check here, unlike WF3, which throws when it is
            // false.
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public sealed class ActivityExecutionContext : IServiceProvider
    {
        readonly Runtime.WorkflowInstance instance;

        internal ActivityExecutionContext(Runtime.WorkflowInstance instance)
        {
            this.instance = instance;
        }

        internal Runtime.WorkflowInstance Instance { get { return instance; } }

        public object GetService(Type serviceType)
        {
            return instance.WorkflowRuntime.GetService(serviceType);
        }
    }
}

// The parts import these namespaces and call nothing of them.
namespace System.Workflow.ComponentModel.Compiler
{
    public class ValidationError
    {
    }
}

namespace System.Workflow.ComponentModel.Serialization
{
    public class WorkflowMarkupSerializer
    {
    }
}

namespace System.Workflow.ComponentModel.Design
{
    public class ActivityDesigner
    {
    }
}

namespace System.Workflow.Activities.Rules
{
    public class RuleCondition
    {
    }
}
