using Microsoft.SharePoint.Administration;

namespace ObbeNor.SP2010.ProtocolServiceApp
{
    /// <summary>
    /// The farm service that the protocol service applications belong to.
    /// </summary>
    public sealed class ProtocolService : SPIisWebService
    {
    }
}
