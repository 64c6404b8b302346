// Stand-in for SharePoint's sandboxed solution validation: the validators registered with the
// user code service (UserCodeService/SolutionValidator: Id, Type, Name, Signature) that check
// each uploaded solution package and its assemblies.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint.UserCode
{
    public class SPSolutionFile
    {
        internal SPSolutionFile(string location)
        {
            Location = location;
        }

        public string Location { get; private set; }
    }

    public class SPSolutionValidationProperties
    {
        internal SPSolutionValidationProperties(SPSolutionFile packageFile)
        {
            PackageFile = packageFile;
            Valid = true;
        }

        public SPSolutionFile PackageFile { get; private set; }

        public bool Valid { get; set; }

        public string ValidationErrorMessage { get; set; }

        public string ValidationErrorUrl { get; set; }
    }
}

namespace Microsoft.SharePoint.Administration
{
    using Microsoft.SharePoint.UserCode;

    public abstract class SPSolutionValidator
    {
        protected SPSolutionValidator()
        {
        }

        /// <summary>
        /// The service argument is ignored in this stub; in SharePoint it becomes the validator's
        /// parent object in the farm configuration.
        /// </summary>
        protected SPSolutionValidator(string name, SPUserCodeService userCodeService)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public int Signature { get; set; }

        // The class's Guid attribute, so that every instance of a validator has the same id.
        public Guid Id { get { return new Guid(((GuidAttribute)Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute))).Value); } }

        public virtual void ValidateSolution(SPSolutionValidationProperties properties)
        {
        }

        public virtual void ValidateAssembly(SPSolutionValidationProperties properties, SPSolutionFile assembly)
        {
        }
    }

    public class SPSolutionValidatorCollection
    {
        readonly XElement service;

        internal SPSolutionValidatorCollection(XElement service)
        {
            this.service = service;
        }

        public void Add(SPSolutionValidator validator)
        {
            Remove(validator.Id);
            service.Add(new XElement("SolutionValidator", new XAttribute("Id", validator.Id), new XAttribute("Type", validator.GetType().FullName),
                new XAttribute("Name", validator.Name), new XAttribute("Signature", validator.Signature)));
            FarmStore.Save();
        }

        public void Remove(Guid id)
        {
            service.Elements("SolutionValidator").Where(v => v.Id() == id).Remove();
            FarmStore.Save();
        }

        // Runs every registered validator on a package: the solution first, then each assembly;
        // the first refusal ends the check.
        internal SPSolutionValidationProperties Validate(string package, string[] assemblies)
        {
            var properties = new SPSolutionValidationProperties(new SPSolutionFile(package));
            foreach (XElement registration in service.Elements("SolutionValidator").ToList())
            {
                var validator = (SPSolutionValidator)Activator.CreateInstance(FarmStore.FindType(registration.Get("Type")));
                validator.ValidateSolution(properties);
                foreach (string assembly in assemblies.TakeWhile(a => properties.Valid))
                    validator.ValidateAssembly(properties, new SPSolutionFile(assembly));
                if (!properties.Valid)
                    break;
            }
            return properties;
        }
    }
}

namespace Microsoft.SharePoint.WebControls
{
    /// <summary>
    /// Empty here, so pages derived from it get no rights check, unlike SharePoint's
    /// LayoutsPageBase, which checks the current user against RightsRequired before the page runs.
    /// </summary>
    public class LayoutsPageBase : System.Web.UI.Page
    {
    }
}
