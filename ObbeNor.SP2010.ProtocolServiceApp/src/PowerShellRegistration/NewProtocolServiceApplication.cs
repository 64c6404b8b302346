/*
 * Creates and provisions the protocol service application from PowerShell. Bound parameters are
 * stored in private fields. InternalProcessRecord then checks for the local farm and the
 * ProtocolService, and reports an error when an application already exists or the pool cannot be
 * read. It then builds the database parameters and, after ShouldProcess confirmation, creates,
 * provisions and writes the new application to the pipeline.
 */
using System;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.PowerShell;
using System.Management.Automation;

namespace ObbeNor.SP2010.ProtocolServiceApp.PowerShellRegistration
{
    /// <summary>
    /// Runs only on a machine joined to a farm and for a farm administrator; verb New plus this
    /// noun makes the command New-NewProtocolServiceApplication.
    /// </summary>
    [SPCmdlet(RequireLocalFarmExist = true, RequireUserFarmAdmin = true)]
    [Cmdlet(VerbsCommon.New, "NewProtocolServiceApplication", DefaultParameterSetName = DefaultParameterSetName, SupportsShouldProcess = true)]
    internal sealed class NewProtocolServiceApplication : SPCmdlet
    {
        private const string DefaultParameterSetName = "Default";
        /// <summary>
        /// Selecting this set makes DatabaseServer mandatory; in the Default set the server,
        /// failover server and credentials stay null.
        /// </summary>
        private const string DatabaseServerParameterSetName = "DatabaseServer";
        /// <summary>
        /// Used when -DatabaseName is omitted, so the database is named "ProtocolService".
        /// </summary>
        private const string DefaultDatabaseName = "ProtocolService";

        private string _name;
        private SPIisWebServiceApplicationPoolPipeBind _applicationPool;
        private string _databaseName;
        private string _databaseServer;
        private string _failoverDatabaseServer;
        private PSCredential _databaseCredentials;

        [Parameter(Mandatory = true, Position = 0)]
        [ValidateNotNullOrEmpty]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        [Parameter(Mandatory = true)]
        [ValidateNotNull]
        public SPIisWebServiceApplicationPoolPipeBind ApplicationPool
        {
            get { return this._applicationPool; }
            set { this._applicationPool = value; }
        }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string DatabaseName
        {
            get { return this._databaseName; }
            set { this._databaseName = value; }
        }

        [Parameter(ParameterSetName = DatabaseServerParameterSetName, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string DatabaseServer
        {
            get { return this._databaseServer; }
            set { this._databaseServer = value; }
        }

        [Parameter(ParameterSetName = DatabaseServerParameterSetName, Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string FailoverDatabaseServer
        {
            get { return this._failoverDatabaseServer; }
            set { this._failoverDatabaseServer = value; }
        }

        [Parameter(ParameterSetName = DatabaseServerParameterSetName, Mandatory = false)]
        [ValidateNotNull]
        public PSCredential DatabaseCredentials
        {
            get { return this._databaseCredentials; }
            set { this._databaseCredentials = value; }
        }

        protected override void InternalProcessRecord()
        {
            // ThrowTerminatingError stops the pipeline, so the later lookups never run against a
            // missing farm.
            SPFarm farm = SPFarm.Local;
            if (null == farm)
            {
                ThrowTerminatingError(new InvalidOperationException("SharePoint server farm not found."), ErrorCategory.ResourceUnavailable, this);
            }
            // Looks up the farm's registered service of type ProtocolService; the application is
            // created under it.
            ProtocolService protocolService = farm.Services.GetValue<ProtocolService>();
            if (null == protocolService)
            {
                ThrowTerminatingError(new InvalidOperationException("Protocol Service not found."), ErrorCategory.ResourceUnavailable, this);
            }
            // Any existing application of this type counts, whatever its name, so a second one
            // under another name is reported as ResourceExists.
            ProtocolServiceApplication protocolServiceApplication = protocolService.Applications.GetValue<ProtocolServiceApplication>();
            if (null != protocolServiceApplication)
            {
                WriteError(new InvalidOperationException("Protocol Service application exists."), ErrorCategory.ResourceExists, protocolServiceApplication);
                SkipProcessCurrentRecord();
            }
            SPIisWebServiceApplicationPool spIisWebServiceApplicationPool = this.ApplicationPool.Read();
            if (null == spIisWebServiceApplicationPool)
            {
                WriteError(new InvalidOperationException("The specified application pool could not be found."), ErrorCategory.InvalidArgument, this);
                SkipProcessCurrentRecord();
            }
            // ValidateNotNullOrEmpty rejects an empty supplied value, so this branch handles only
            // an omitted parameter.
            if (string.IsNullOrEmpty(this.DatabaseName))
            {
                this.DatabaseName = DefaultDatabaseName;
            }
            // Credentials are converted to a NetworkCredential only when given, otherwise null is
            // passed; CreateNewDatabase asks for a new database rather than attaching to one.
            SPDatabaseParameters databaseParameters = SPDatabaseParameters.CreateParameters(this.DatabaseName, this.DatabaseServer, null == this.DatabaseCredentials ? null : this.DatabaseCredentials.GetNetworkCredential(), this.FailoverDatabaseServer, SPDatabaseParameterOptions.CreateNewDatabase);

            // With -WhatIf this returns false, so nothing is created or provisioned even though
            // the database parameters were already built.
            if (ShouldProcess(this.Name))
            {
                ProtocolServiceApplication appOut = ProtocolServiceApplication.Create(this.Name, protocolService, spIisWebServiceApplicationPool, databaseParameters);
                
                if (null == appOut)
                {
                    WriteError(new NullReferenceException("ProtocolServiceApplication"), ErrorCategory.InvalidResult, this);                    
                }

                appOut.Provision();

                // The provisioned application is emitted so callers can pipe it into further
                // commands.
                WriteObject(appOut);
            }
        }
    }
}
