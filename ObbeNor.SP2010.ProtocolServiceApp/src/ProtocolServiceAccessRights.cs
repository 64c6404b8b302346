using Microsoft.SharePoint.Administration.AccessControl;

namespace ObbeNor.SP2010.ProtocolServiceApp
{
    /// <summary>
    /// Encapsulates all supported operations on the service.
    /// </summary>
    internal static class ProtocolServiceAccessRights
    {
        /// <summary>
        /// Callers need the Read right on the application to send requests.
        /// </summary>
        public const SPIisWebServiceApplicationRights Request = SPIisWebServiceApplicationRights.Read;
    }
}
