// Stand-in for Workflow Foundation 4's statements that the workflows here use.
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Markup;

namespace System.Activities.Statements
{
    [ContentProperty("Activities")]
    public sealed class Sequence : Activity
    {
        public Sequence()
        {
            Activities = new Collection<Activity>();
            Variables = new Collection<Variable>();
        }

        public Collection<Activity> Activities { get; private set; }

        public Collection<Variable> Variables { get; private set; }

        internal override object Run(ActivityContext context)
        {
            ActivityContext scope = context.Enter(this);
            foreach (Variable variable in Variables)
                scope.Declare(variable.Name, variable.Type, null);
            foreach (Activity activity in Activities)
                activity.Run(scope);
            return null;
        }
    }

    public sealed class Delay : Activity
    {
        public InArgument<TimeSpan> Duration { get; set; }

        internal override object Run(ActivityContext context)
        {
            // Blocks the thread for the whole duration, whereas WF4's Delay sets a timer and lets
            // the workflow go idle.
            Thread.Sleep((TimeSpan)Duration.Evaluate(context));
            return null;
        }
    }

    public sealed class WriteLine : Activity
    {
        public InArgument<string> Text { get; set; }

        internal override object Run(ActivityContext context)
        {
            Console.WriteLine((string)Text.Evaluate(context));
            return null;
        }
    }
}
