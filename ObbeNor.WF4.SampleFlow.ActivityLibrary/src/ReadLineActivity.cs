using System;
using System.Activities;

namespace ObbeNor.WF4.SampleFlow.ActivityLibrary
{
    /// <summary>
    /// Custom activity that reads a line from the console.
    /// </summary>
    public class ReadLineActivity : CodeActivity<string>
    {
        /// <summary>
        /// Gets or sets the message to be written to the console before reading a line.
        /// </summary>
        public InArgument<string> Message { get; set; }

        /// <summary>
        /// Execute method that reads a line from the console.
        /// </summary>
        /// <param name="context">The code activity context, providing access to workflow variables and other activity state.</param>
        protected override string Execute(CodeActivityContext context)
        {
            // The argument value only exists within this activity's execution context.
            Console.WriteLine(Message.Get(context));
            // Console.ReadLine returns null when standard input is redirected and exhausted, so
            // the workflow result can be null rather than an empty string.
            return Console.ReadLine();
        }
    }
}
