/*
 * A WCF service host factory that ignores the constructor string and builds a
 * ProtocolServiceApplicationHost over the given base addresses.
 */
using System;
using System.ServiceModel.Activation;
using System.ServiceModel;
using System.Security.Principal;

namespace ObbeNor.SP2010.ProtocolServiceApp
{
    public class ProtocolServiceApplicationHostFactory : ServiceHostFactory
    {
        public override ServiceHostBase CreateServiceHost(string constructorString, Uri[] baseAddresses)
        {
            return new ProtocolServiceApplicationHost(baseAddresses);
        }
    }
}
