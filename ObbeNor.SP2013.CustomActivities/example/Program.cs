/*
 * Prints each command-line number with what CreditCardValidationActivity returns for it, running
 * the activity once per number.
 */
using System;
using System.Activities;
using ObbeNor.SP2013.CustomActivities;

namespace CreditCardExample
{
    class Program
    {
        static void Main(string[] args)
        {
            foreach (string number in args)
                Console.WriteLine("{0}: {1}", number, WorkflowInvoker.Invoke(new CreditCardValidationActivity { CreditCard = number }));
        }
    }
}
