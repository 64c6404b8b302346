using System;

namespace ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference
{
    public partial class Customer
    {
        /// <summary>
        /// Writes the customer's fields to the console, one line a customer.
        /// </summary>
        public void Print()
        {
            Console.WriteLine("{0}: {1}, {2}, {3}", CustomerID, CompanyName, ContactName, Country);
        }
    }
}
