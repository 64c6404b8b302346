namespace ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Customer", Namespace="http://schemas.obbenor.com/Customers")]
    [System.SerializableAttribute()]
    public partial class Customer : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContactName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CustomersServiceClient : System.ServiceModel.ClientBase<ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.ICustomersService>, ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.ICustomersService {
        
        public CustomersServiceClient() {
        }
        
        public ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer GetCustomerById(string customerID) {
            return base.Channel.GetCustomerById(customerID);
        }
        
        public ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customers ListAllCustomers() {
            return base.Channel.ListAllCustomers();
        }
        
        public ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer AddCustomer(ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer item) {
            return base.Channel.AddCustomer(item);
        }
        
        public ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer UpdateCustomer(ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer item) {
            return base.Channel.UpdateCustomer(item);
        }
        
        public bool DeleteCustomer(ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer item) {
            return base.Channel.DeleteCustomer(item);
        }
    }
}
