// Stand-in for the WCF customers service: the operations that the console consumer calls, with
// the same contract names, self-hosted with BasicHttpBinding at CUSTOMERS_URL (default
// http://127.0.0.1:8092/CustomersService), serving the customers of a data file (CUSTOMERS_DATA,
// default stubs/data/customers.xml).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;

namespace CustomersService
{
    [DataContract(Name = "Customer", Namespace = "http://schemas.obbenor.com/Customers")]
    public class Customer
    {
        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string ContactName { get; set; }

        [DataMember]
        public string Country { get; set; }
    }

    [CollectionDataContract(Name = "Customers", Namespace = "http://schemas.obbenor.com/Customers", ItemName = "Customer")]
    public class Customers : List<Customer>
    {
    }

    [ServiceContract(Namespace = "http://schemas.obbenor.com/CustomersService")]
    public interface ICustomersService
    {
        [OperationContract]
        Customer GetCustomerById(string customerID);

        [OperationContract]
        Customers ListAllCustomers();
    }

    public class CustomersService : ICustomersService
    {
        static Customers Load()
        {
            string file = Environment.GetEnvironmentVariable("CUSTOMERS_DATA") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "data", "customers.xml");
            var customers = new Customers();
            customers.AddRange(XDocument.Load(file).Root.Elements("Customer").Select(c => new Customer
            {
                CustomerID = (string)c.Attribute("CustomerID"),
                CompanyName = (string)c.Attribute("CompanyName"),
                ContactName = (string)c.Attribute("ContactName"),
                Country = (string)c.Attribute("Country")
            }));
            return customers;
        }

        public Customer GetCustomerById(string customerID)
        {
            return Load().FirstOrDefault(c => c.CustomerID == customerID);
        }

        public Customers ListAllCustomers()
        {
            return Load();
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var address = new Uri(Environment.GetEnvironmentVariable("CUSTOMERS_URL") ?? "http://127.0.0.1:8092/CustomersService");
            var host = new ServiceHost(typeof(CustomersService), address);
            host.AddServiceEndpoint(typeof(ICustomersService), new BasicHttpBinding(), "");
            host.Open();
            Console.WriteLine("Customers service stand-in listening at " + address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
