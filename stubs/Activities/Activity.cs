// Stand-in for Workflow Foundation 4's System.Activities: activities, arguments, variables and
// locations, run in place by WorkflowInvoker. An activity loaded from XAML holds its body in
// Implementation; expressions inside it are answered by the compiled root (ICompiledExpressionRoot)
// with the locations in scope, the root's arguments first and the innermost variables last.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;
using System.Activities.Expressions;
using System.Activities.XamlIntegration;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/netfx/2009/xaml/activities", "System.Activities")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/netfx/2009/xaml/activities", "System.Activities.Statements")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/netfx/2009/xaml/activities", "System.Activities.Expressions")]

namespace System.Activities
{
    public abstract class Activity
    {
        // The body loaded from the activity's XAML.
        public Activity Implementation { get; set; }

        internal virtual object Run(ActivityContext context)
        {
            if (Implementation == null)
                return null;
            var scope = context.Enter(this);
            foreach (PropertyInfo property in Arguments(GetType()))
            {
                var argument = (Argument)property.GetValue(this, null);
                bool input = property.PropertyType.GetGenericTypeDefinition() == typeof(InArgument<>);
                scope.Declare(property.Name, property.PropertyType.GetGenericArguments()[0], input && argument != null ? argument.Evaluate(context) : null);
            }
            Implementation.Run(scope);
            foreach (PropertyInfo property in Arguments(GetType()).Where(p => p.PropertyType.GetGenericTypeDefinition() == typeof(OutArgument<>)))
                ((Argument)property.GetValue(this, null)).Assign(context, scope.Find(property.Name).Value);
            return null;
        }

        // The activity's arguments, in the order its XAML sets them, else as declared.
        internal static IEnumerable<PropertyInfo> Arguments(Type type)
        {
            List<string> order;
            lock (ActivityXamlServices.ArgumentOrder)
                ActivityXamlServices.ArgumentOrder.TryGetValue(type, out order);
            return type.GetProperties().Where(p => p.PropertyType.IsGenericType && typeof(Argument).IsAssignableFrom(p.PropertyType))
                .OrderBy(p => order == null || !order.Contains(p.Name) ? int.MaxValue : order.IndexOf(p.Name));
        }
    }

    public abstract class Activity<TResult> : Activity
    {
        public OutArgument<TResult> Result { get; set; }
    }

    public abstract class CodeActivity<TResult> : Activity<TResult>
    {
        protected abstract TResult Execute(CodeActivityContext context);

        internal override object Run(ActivityContext context)
        {
            TResult result = Execute(new CodeActivityContext(context));
            if (Result != null)
                Result.Assign(context, result);
            return result;
        }
    }

    /// <summary>
    /// Nothing in this stub reads this attribute, so a required argument left unset runs with a
    /// default value, unlike Workflow Foundation 4, where it fails validation and the invoker
    /// throws.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute
    {
    }

    public abstract class LocationReference
    {
        public string Name { get; set; }

        public Type Type { get { return TypeCore; } }

        protected abstract Type TypeCore { get; }
    }

    public abstract class Location
    {
        public object Value
        {
            get { return ValueCore; }
            set { ValueCore = value; }
        }

        protected abstract object ValueCore { get; set; }
    }

    public class Location<T> : Location
    {
        public virtual T Value { get; set; }

        protected override object ValueCore
        {
            get { return Value; }
            set { Value = (T)value; }
        }
    }

    public abstract class Variable : LocationReference
    {
    }

    public sealed class Variable<T> : Variable
    {
        protected override Type TypeCore { get { return typeof(T); } }
    }

    public abstract class Argument
    {
        internal abstract Type ArgumentType { get; }

        internal Activity ExpressionActivity { get; set; }

        // The argument's value in the caller's scope.
        internal object Evaluate(ActivityContext context)
        {
            return ExpressionActivity == null ? null : ExpressionActivity.Run(context);
        }

        // Writes a value through the argument's reference expression.
        internal void Assign(ActivityContext context, object value)
        {
            if (ExpressionActivity != null)
                ((Location)ExpressionActivity.Run(context)).Value = value;
        }
    }

    public abstract class InArgument : Argument
    {
    }

    [ContentProperty("Expression")]
    public sealed class InArgument<T> : InArgument
    {
        public InArgument()
        {
        }

        public InArgument(T constValue)
        {
            ExpressionActivity = new Literal<T> { Value = constValue };
        }

        public Activity<T> Expression
        {
            get { return (Activity<T>)ExpressionActivity; }
            set { ExpressionActivity = value; }
        }

        internal override Type ArgumentType { get { return typeof(T); } }

        /// <summary>
        /// Evaluates the argument's expression on every call, in the caller's scope, whereas
        /// Workflow Foundation 4 evaluates in-arguments once before the activity runs and Get reads
        /// that stored value.
        /// </summary>
        public T Get(ActivityContext context)
        {
            object value = Evaluate(context.Parent);
            return value == null ? default(T) : (T)value;
        }

        public static implicit operator InArgument<T>(T constValue)
        {
            return new InArgument<T>(constValue);
        }
    }

    [ContentProperty("Expression")]
    public sealed class OutArgument<T> : Argument
    {
        public Activity<Location<T>> Expression
        {
            get { return (Activity<Location<T>>)ExpressionActivity; }
            set { ExpressionActivity = value; }
        }

        internal override Type ArgumentType { get { return typeof(T); } }
    }

    // The scope an activity runs in: its locations, and the compiled root that answers its
    // expressions.
    public class ActivityContext
    {
        readonly List<KeyValuePair<LocationReference, Location>> locations;

        internal ActivityContext(ActivityContext parent, ICompiledExpressionRoot root, List<KeyValuePair<LocationReference, Location>> locations)
        {
            Parent = parent;
            Root = root;
            this.locations = locations;
        }

        internal ActivityContext Parent { get; private set; }

        internal ICompiledExpressionRoot Root { get; private set; }

        internal IList<LocationReference> References { get { return locations.Select(l => l.Key).ToList(); } }

        internal IList<Location> Locations { get { return locations.Select(l => l.Value).ToList(); } }

        // A scope for the body of an activity: a compiled root starts a new set of locations.
        internal ActivityContext Enter(Activity activity)
        {
            var root = activity as ICompiledExpressionRoot;
            return root != null ? new ActivityContext(this, root, new List<KeyValuePair<LocationReference, Location>>())
                : new ActivityContext(this, Root, new List<KeyValuePair<LocationReference, Location>>(locations));
        }

        internal void Declare(string name, Type type, object value)
        {
            var reference = (LocationReference)Activator.CreateInstance(typeof(Variable<>).MakeGenericType(type));
            reference.Name = name;
            var location = (Location)Activator.CreateInstance(typeof(Location<>).MakeGenericType(type));
            if (value != null)
                location.Value = value;
            locations.Add(new KeyValuePair<LocationReference, Location>(reference, location));
        }

        internal Location Find(string name)
        {
            return locations.Last(l => l.Key.Name == name).Value;
        }
    }

    public sealed class CodeActivityContext : ActivityContext
    {
        internal CodeActivityContext(ActivityContext parent) : base(parent, parent.Root, new List<KeyValuePair<LocationReference, Location>>())
        {
        }
    }

    public static class WorkflowInvoker
    {
        /// <summary>
        /// A null workflow fails here with NullReferenceException, unlike Workflow Foundation 4,
        /// which throws ArgumentNullException.
        /// </summary>
        public static IDictionary<string, object> Invoke(Activity workflow)
        {
            var context = new ActivityContext(null, null, new List<KeyValuePair<LocationReference, Location>>());
            var outputs = new Dictionary<string, object>();
            foreach (PropertyInfo property in Activity.Arguments(workflow.GetType()).Where(p => p.PropertyType.GetGenericTypeDefinition() == typeof(OutArgument<>)))
            {
                var argument = (Argument)Activator.CreateInstance(property.PropertyType);
                context.Declare(property.Name, argument.ArgumentType, null);
                argument.ExpressionActivity = new Reference(property.Name);
                property.SetValue(workflow, argument, null);
            }
            object result = workflow.Run(context);
            foreach (PropertyInfo property in Activity.Arguments(workflow.GetType()).Where(p => p.PropertyType.GetGenericTypeDefinition() == typeof(OutArgument<>)))
                outputs[property.Name] = context.Find(property.Name).Value;
            // For an Activity<TResult> that is not a CodeActivity, Run returns null, so this
            // replaces the Result read above with null, unlike Workflow Foundation 4, whose
            // outputs hold the value the body assigned to Result.
            if (workflow.GetType().GetProperty("Result") != null)
                outputs["Result"] = result;
            return outputs;
        }

        public static TResult Invoke<TResult>(Activity<TResult> workflow)
        {
            return (TResult)Invoke((Activity)workflow)["Result"];
        }

        // A reference to a location of the invoker's scope, by name.
        sealed class Reference : Activity
        {
            readonly string name;

            public Reference(string name)
            {
                this.name = name;
            }

            internal override object Run(ActivityContext context)
            {
                return context.Find(name);
            }
        }
    }
}
