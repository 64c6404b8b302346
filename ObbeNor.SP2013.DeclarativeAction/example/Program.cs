/*
 * Looks up the customer whose ID is the first command-line argument with NWCustomerLookup and
 * prints four of the returned values by name.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using ObbeNor.SP2013.DeclarativeAction;

namespace CustomerLookupExample
{
    class Program
    {
        static void Main(string[] args)
        {
            IDictionary<string, object> customer = WorkflowInvoker.Invoke(new NWCustomerLookup { CustomerID = args[0] });
            foreach (string name in new[] { "CompanyName", "ContactName", "ContactTitle", "Country" })
                Console.WriteLine("{0}: {1}", name, customer[name]);
        }
    }
}
