/*
 * A SharePoint service application hands out protocol numbers that rise by one on each call,
 * keeping the last number given out as a property of its persisted object. Create builds it with
 * its database name and server and saves it, Provision seeds the counter at zero, and
 * GenerateProtocolNumber reads, increments and saves the counter under a lock. Local finds the
 * farm's instance, or throws when the service or the application is missing.
 */
using System;
using System.Globalization;
using Microsoft.SharePoint.Administration;

namespace ObbeNor.SP2010.ProtocolServiceApp
{
    /// <summary>
    /// The service application: it generates the protocol numbers, unique and rising, and keeps
    /// the last one given out with its data.
    /// </summary>
    public sealed class ProtocolServiceApplication : SPIisWebServiceApplication
    {
        /// <summary>
        /// SharePoint rebuilds persisted objects from the configuration store through a
        /// parameterless constructor; it sets no properties.
        /// </summary>
        private ProtocolServiceApplication()
        {
        }

        private ProtocolServiceApplication(string name, ProtocolService service, SPIisWebServiceApplicationPool applicationPool, SPDatabaseParameters databaseParameters)
            : base(name, service, applicationPool)
        {
            this["Database"] = databaseParameters.Database;
            this["DatabaseServer"] = databaseParameters.Server;
        }

        public static ProtocolServiceApplication Create(string name, ProtocolService service, SPIisWebServiceApplicationPool applicationPool, SPDatabaseParameters databaseParameters)
        {
            var application = new ProtocolServiceApplication(name, service, applicationPool, databaseParameters);
            // Update saves the object to the farm configuration, so the application is stored
            // before Create returns it.
            application.Update();
            return application;
        }

        /// <summary>
        /// Creates the application's data, starting before the first protocol number.
        /// </summary>
        public override void Provision()
        {
            // Seeds only when absent, so provisioning again does not reset the count.
            if (this["LastProtocolNumber"] == null)
                this["LastProtocolNumber"] = "0";
            base.Provision();
        }

        /// <summary>
        /// The next protocol number; every call gives a higher one.
        /// </summary>
        internal string GenerateProtocolNumber(string contentUri)
        {
            // The lock serializes callers in this process, so two of them cannot read the same
            // last number.
            lock (typeof(ProtocolServiceApplication))
            {
                // Example: a stored "41" gives 42, which is saved and returned as "42"; the
                // invariant culture keeps the text free of group separators.
                long number = long.Parse(this["LastProtocolNumber"], CultureInfo.InvariantCulture) + 1;
                this["LastProtocolNumber"] = number.ToString(CultureInfo.InvariantCulture);
                Update();
                return number.ToString(CultureInfo.InvariantCulture);
            }
        }

        internal static ProtocolServiceApplication Local
        {
            get
            {
                ProtocolService service = SPFarm.Local.Services.GetValue<ProtocolService>();
                ProtocolServiceApplication application = service == null ? null : service.Applications.GetValue<ProtocolServiceApplication>();
                if (application == null)
                    throw new InvalidOperationException("No protocol service application is provisioned.");
                return application;
            }
        }
    }
}
