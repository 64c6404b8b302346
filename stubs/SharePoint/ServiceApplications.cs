// Stand-in for SharePoint's farm, services and service applications (Microsoft.SharePoint.
// Administration): persisted objects kept in the farm file (Farm/Service with
// ServiceApplication elements, Farm/ApplicationPool), created back from it by their Type.
using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    /// <summary>
    /// Keeps persisted objects as elements of the farm file, each holding a fresh Id, a Name and
    /// its runtime type's full name. A service application renames its element and adds it under
    /// its service's element, and lookups by type rebuild an object around its stored element
    /// through that Type.
    /// </summary>
    public class SPPersistedObject
    {
        internal XElement Element;

        protected SPPersistedObject()
        {
        }

        protected SPPersistedObject(string name)
        {
            Element = new XElement("Object", new XAttribute("Id", Guid.NewGuid()), new XAttribute("Name", name), new XAttribute("Type", GetType().FullName));
        }

        public Guid Id { get { return Element.Id(); } }

        public string Name { get { return Element.Get("Name"); } }

        // A persisted value of the object, by name.
        protected string this[string key]
        {
            get { return Element.Get(key); }
            set { Element.SetAttributeValue(key, value); }
        }

        public virtual void Update()
        {
            FarmStore.Save();
        }

        internal static T Create<T>(XElement element) where T : SPPersistedObject
        {
            var value = (T)Activator.CreateInstance(FarmStore.FindType(element.Get("Type")), true);
            value.Element = element;
            return value;
        }
    }

    public class SPFarm
    {
        public static SPFarm Local { get { return new SPFarm(); } }

        public SPServiceCollection Services { get { return new SPServiceCollection(); } }
    }

    public class SPServiceCollection
    {
        public T GetValue<T>() where T : SPService
        {
            XElement service = FarmStore.Root.Elements("Service").FirstOrDefault(s => s.Get("Type") == typeof(T).FullName);
            return service == null ? null : SPPersistedObject.Create<T>(service);
        }
    }

    public class SPService : SPPersistedObject
    {
        public SPServiceApplicationCollection Applications { get { return new SPServiceApplicationCollection(this); } }
    }

    public class SPIisWebService : SPService
    {
    }

    public class SPServiceApplicationCollection
    {
        readonly SPService service;

        internal SPServiceApplicationCollection(SPService service)
        {
            this.service = service;
        }

        public T GetValue<T>() where T : SPServiceApplication
        {
            XElement application = service.Element.Elements("ServiceApplication").FirstOrDefault(a => a.Get("Type") == typeof(T).FullName);
            return application == null ? null : SPPersistedObject.Create<T>(application);
        }
    }

    public class SPServiceApplication : SPPersistedObject
    {
        protected SPServiceApplication()
        {
        }

        protected SPServiceApplication(string name, SPService service) : base(name)
        {
            Element.Name = "ServiceApplication";
            service.Element.Add(Element);
        }

        public virtual void Provision()
        {
            Element.SetAttributeValue("Status", "Online");
            Update();
        }
    }

    // A service application reached over WCF at SP_SERVICES_URL (default
    // http://127.0.0.1:32843/) followed by its id.
    public class SPIisWebServiceApplication : SPServiceApplication
    {
        protected SPIisWebServiceApplication()
        {
        }

        protected SPIisWebServiceApplication(string name, SPIisWebService service, SPIisWebServiceApplicationPool applicationPool) : base(name, service)
        {
            Element.SetAttributeValue("ApplicationPool", applicationPool.Name);
        }

        public Uri EndpointUri
        {
            get { return new Uri(new Uri(Environment.GetEnvironmentVariable("SP_SERVICES_URL") ?? "http://127.0.0.1:32843/"), Id + "/"); }
        }
    }

    public class SPIisWebServiceApplicationPool : SPPersistedObject
    {
    }

    public enum SPDatabaseParameterOptions
    {
        CreateNewDatabase
    }

    public class SPDatabaseParameters
    {
        SPDatabaseParameters()
        {
        }

        public string Database { get; private set; }

        public string Server { get; private set; }

        public static SPDatabaseParameters CreateParameters(string database, string server, NetworkCredential credential, string failoverPartner, SPDatabaseParameterOptions options)
        {
            // The credential, failover partner and options are ignored here, unlike SharePoint,
            // which uses them for the database.
            return new SPDatabaseParameters { Database = database, Server = server ?? "(default)" };
        }
    }
}

namespace Microsoft.SharePoint.Administration.AccessControl
{
    [Flags]
    public enum SPIisWebServiceApplicationRights
    {
        Read = 1
    }
}

namespace Microsoft.SharePoint
{
    public class SPServiceContext
    {
        SPServiceContext()
        {
        }

        // The context of the current request's site.
        public static SPServiceContext Current
        {
            get { return SPContext.Current == null ? null : new SPServiceContext(); }
        }
    }
}
