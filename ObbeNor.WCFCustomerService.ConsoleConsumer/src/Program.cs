/*
 * Calls a customers service through its generated client, printing every customer from the full
 * list, then fetching and printing the customer with id "ID001".
 */
namespace ObbeNor.WCFCustomerService.ConsoleConsumer
{
    class Program
    {
        static void Main(string[] args)
        {
            // The using block disposes the client only after both service calls finish.
            using (CustomersServiceReference.CustomersServiceClient client = new CustomersServiceReference.CustomersServiceClient())
            {

                CustomersServiceReference.Customers listResult = client.ListAllCustomers();
            
                foreach(CustomersServiceReference.Customer entry in listResult)
                {
                    entry.Print();
                }
            
                CustomersServiceReference.Customer getResult = client.GetCustomerById("ID001");
                getResult.Print();
            }
        }
    }
}
