namespace ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="Customers", Namespace="http://schemas.obbenor.com/Customers", ItemName="Customer")]
    [System.SerializableAttribute()]
    public class Customers : System.Collections.Generic.List<ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.obbenor.com/CustomersService", ConfigurationName="CustomersServiceReference.ICustomersService")]
    public interface ICustomersService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.obbenor.com/CustomersService/ICustomersService/GetCustomerById", ReplyAction="http://schemas.obbenor.com/CustomersService/ICustomersService/GetCustomerByIdResp" +
            "onse")]
        ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer GetCustomerById(string customerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.obbenor.com/CustomersService/ICustomersService/ListAllCustomers", ReplyAction="http://schemas.obbenor.com/CustomersService/ICustomersService/ListAllCustomersRespo" +
            "nse")]
        ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customers ListAllCustomers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.obbenor.com/CustomersService/ICustomersService/AddCustomer", ReplyAction="http://schemas.obbenor.com/CustomersService/ICustomersService/AddCustomerResponse")]
        ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer AddCustomer(ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.obbenor.com/CustomersService/ICustomersService/UpdateCustomer", ReplyAction="http://schemas.obbenor.com/CustomersService/ICustomersService/UpdateCustomerResponse" +
            "")]
        ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer UpdateCustomer(ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.obbenor.com/CustomersService/ICustomersService/DeleteCustomer", ReplyAction="http://schemas.obbenor.com/CustomersService/ICustomersService/DeleteCustomerResponse" +
            "")]
        bool DeleteCustomer(ObbeNor.WCFCustomerService.ConsoleConsumer.CustomersServiceReference.Customer item);
    }
}
