/*
 * Runs VacationWorkflow once, synchronously, with no inputs.
 */
using System.Activities;

namespace ObbeNor.WF4.SampleFlow
{
    class Program
    {
        static void Main(string[] args)
        {
            WorkflowInvoker.Invoke(new VacationWorkflow());
        }
    }
}
