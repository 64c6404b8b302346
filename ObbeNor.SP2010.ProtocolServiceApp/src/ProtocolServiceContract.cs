using System.ServiceModel;

namespace ObbeNor.SP2010.ProtocolServiceApp
{
    /// <summary>
    /// The operations of the protocol service.
    /// </summary>
    [ServiceContract]
    public interface IProtocolService
    {
        [OperationContract]
        string GenerateProtocolNumber(string contentUri);
    }

    /// <summary>
    /// Serves the operations with the farm's protocol service application.
    /// </summary>
    public sealed class ProtocolServiceImplementation : IProtocolService
    {
        public string GenerateProtocolNumber(string contentUri)
        {
            return ProtocolServiceApplication.Local.GenerateProtocolNumber(contentUri);
        }
    }

    /// <summary>
    /// The WCF host of the service at the given base addresses.
    /// </summary>
    public sealed class ProtocolServiceApplicationHost : ServiceHost
    {
        public ProtocolServiceApplicationHost(params System.Uri[] baseAddresses)
            : base(typeof(ProtocolServiceImplementation), baseAddresses)
        {
            AddServiceEndpoint(typeof(IProtocolService), new BasicHttpBinding(), "");
        }
    }
}

namespace ObbeNor.SP2010.ProtocolServiceAppProxy
{
    using System;
    using Microsoft.SharePoint;
    using ObbeNor.SP2010.ProtocolServiceApp;

    public enum ExecuteOptions
    {
        None
    }

    /// <summary>
    /// Calls the protocol service application of the service context over WCF.
    /// </summary>
    public sealed class ProtocolServiceClient
    {
        private readonly SPServiceContext serviceContext;

        public ProtocolServiceClient(SPServiceContext serviceContext)
        {
            if (serviceContext == null)
                throw new ArgumentNullException("serviceContext");
            this.serviceContext = serviceContext;
        }

        public string GenerateProtocolNumber(string contentUri, ExecuteOptions options)
        {
            var factory = new ChannelFactory<IProtocolService>(new BasicHttpBinding(), new EndpointAddress(ProtocolServiceApplication.Local.EndpointUri));
            try
            {
                return factory.CreateChannel().GenerateProtocolNumber(contentUri);
            }
            finally
            {
                factory.Close();
            }
        }
    }
}
