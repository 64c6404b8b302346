// Stand-in for SharePoint's PowerShell support: the base of its cmdlets, whose record processing
// calls InternalProcessRecord, and the pipe bind that names an application pool.
using System;
using System.Linq;
using System.Management.Automation;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint.PowerShell
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SPCmdletAttribute : Attribute
    {
        public bool RequireLocalFarmExist { get; set; }

        public bool RequireUserFarmAdmin { get; set; }
    }

    public abstract class SPCmdlet : PSCmdlet
    {
        sealed class SkipRecord : Exception
        {
        }

        protected abstract void InternalProcessRecord();

        protected override void ProcessRecord()
        {
            try
            {
                InternalProcessRecord();
            }
            catch (SkipRecord)
            {
            }
        }

        protected void ThrowTerminatingError(Exception exception, ErrorCategory category, object target)
        {
            ThrowTerminatingError(new ErrorRecord(exception, exception.GetType().Name, category, target));
        }

        protected void WriteError(Exception exception, ErrorCategory category, object target)
        {
            WriteError(new ErrorRecord(exception, exception.GetType().Name, category, target));
        }

        // Ends the processing of the current record.
        protected void SkipProcessCurrentRecord()
        {
            throw new SkipRecord();
        }
    }

    public sealed class SPIisWebServiceApplicationPoolPipeBind
    {
        readonly string name;

        public SPIisWebServiceApplicationPoolPipeBind(string name)
        {
            this.name = name;
        }

        // The farm's application pool of that name (Farm/ApplicationPool), or null.
        public SPIisWebServiceApplicationPool Read()
        {
            XElement pool = FarmStore.Root.Elements("ApplicationPool").FirstOrDefault(p => (string)p.Attribute("Name") == name);
            return pool == null ? null : SPPersistedObject.Create<SPIisWebServiceApplicationPool>(pool);
        }
    }
}
