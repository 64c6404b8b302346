// Stand-in for SharePoint's utilities (SPUtility) and its sandboxed code service: the farm's user code service with its
// registered full-trust proxy operations (Farm/UserCodeService/ProxyOperationType), and the
// operations that sandboxed code runs through SPUtility.ExecuteRegisteredProxyOperation.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.UserCode;

namespace Microsoft.SharePoint.UserCode
{
    [Serializable]
    public abstract class SPProxyOperationArgs
    {
    }

    public abstract class SPProxyOperation
    {
        public abstract object Execute(SPProxyOperationArgs args);
    }

    public class SPProxyOperationType
    {
        public SPProxyOperationType(string assemblyName, string typeName)
        {
            AssemblyName = assemblyName;
            TypeName = typeName;
        }

        public string AssemblyName { get; private set; }

        public string TypeName { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as SPProxyOperationType;
            return other != null && other.AssemblyName == AssemblyName && other.TypeName == TypeName;
        }

        public override int GetHashCode()
        {
            return (AssemblyName + "/" + TypeName).GetHashCode();
        }
    }
}

namespace Microsoft.SharePoint.Administration
{
    public class SPUserCodeService
    {
        readonly XElement element;

        SPUserCodeService(XElement element)
        {
            this.element = element;
            ProxyOperationTypes = new Collection<SPProxyOperationType>(element.Elements("ProxyOperationType")
                .Select(t => new SPProxyOperationType(t.Get("Assembly"), t.Get("Type"))).ToList());
        }

        public static SPUserCodeService Local
        {
            get
            {
                XElement element = FarmStore.Root.Element("UserCodeService");
                if (element == null)
                    FarmStore.Root.Add(element = new XElement("UserCodeService"));
                return new SPUserCodeService(element);
            }
        }

        public Collection<SPProxyOperationType> ProxyOperationTypes { get; private set; }

        public SPSolutionValidatorCollection SolutionValidators { get { return new SPSolutionValidatorCollection(element); } }

        public void Update()
        {
            Update(false);
        }

        public void Update(bool ensure)
        {
            element.Elements("ProxyOperationType").Remove();
            element.Add(ProxyOperationTypes.Select(t => new XElement("ProxyOperationType",
                new XAttribute("Assembly", t.AssemblyName), new XAttribute("Type", t.TypeName))));
            FarmStore.Save();
        }
    }
}

namespace Microsoft.SharePoint.Utilities
{
    public static class SPUtility
    {
        // Runs a registered operation; an operation that is not registered gives no result.
        public static object ExecuteRegisteredProxyOperation(string assemblyName, string typeName, SPProxyOperationArgs args)
        {
            if (!Administration.SPUserCodeService.Local.ProxyOperationTypes.Contains(new SPProxyOperationType(assemblyName, typeName)))
                return null;
            // Runs in this process with the args object as given, while SharePoint runs the
            // operation in its full-trust proxy process, to which the serializable args are
            // passed.
            var operation = (SPProxyOperation)Activator.CreateInstance(Type.GetType(typeName + ", " + assemblyName, true));
            return operation.Execute(args);
        }

        // Writes the mail as a file into the drop folder (SP_MAIL_DROP, default maildrop in the
        // working folder), the stand-in for the farm's outgoing mail server.
        public static bool SendEmail(SPWeb web, bool fAppendHtmlTag, bool fHtmlEncode, string to, string subject, string htmlBody, bool fAppendFooter)
        {
            // The web and the three flags are ignored and the result is always true, while
            // SharePoint sends through the web application's outgoing mail server and returns
            // false when sending fails.
            string folder = Path.GetFullPath(Environment.GetEnvironmentVariable("SP_MAIL_DROP") ?? "maildrop");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N") + ".eml"),
                "To: " + to + "\r\nSubject: " + subject + "\r\nContent-Type: text/html\r\n\r\n" + htmlBody + "\r\n");
            return true;
        }
    }
}
