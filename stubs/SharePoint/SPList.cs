// Stand-in for SharePoint's SPList and SPListCollection: lists of a web in the farm file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPListCollection : IEnumerable
    {
        readonly SPWeb web;

        internal SPListCollection(SPWeb web)
        {
            this.web = web;
        }

        public SPList this[string strListName]
        {
            get
            {
                XElement list = web.Element.Elements("List")
                    .FirstOrDefault(l => string.Equals(l.Get("Title"), strListName, StringComparison.OrdinalIgnoreCase));
                if (list == null)
                    throw new ArgumentException("List '" + strListName + "' does not exist at site with URL '" + web.Url + "'.");
                return SPList.Create(web, list);
            }
        }

        public SPList this[Guid uniqueID]
        {
            get
            {
                XElement list = web.Element.Elements("List").FirstOrDefault(l => l.Id() == uniqueID);
                if (list == null)
                    throw new SPException("List does not exist.");
                return SPList.Create(web, list);
            }
        }

        internal IEnumerable<SPList> All
        {
            get { return web.Element.Elements("List").Select(l => SPList.Create(web, l)).ToList(); }
        }

        public IEnumerator GetEnumerator()
        {
            return All.GetEnumerator();
        }

        public Guid Add(string title, string description, SPListTemplateType templateType)
        {
            Guid id = Guid.NewGuid();
            web.Element.Add(new XElement("List", new XAttribute("Id", id), new XAttribute("Title", title),
                new XAttribute("Description", description), new XAttribute("Template", templateType),
                new XAttribute("OnQuickLaunch", false)));
            FarmStore.Save();
            return id;
        }
    }

    public class SPList
    {
        internal readonly XElement Element;
        bool onQuickLaunch;

        // A document library for its template, else a list.
        internal static SPList Create(SPWeb web, XElement element)
        {
            return element.Get("Template") == "DocumentLibrary" ? new SPDocumentLibrary(web, element) : new SPList(web, element);
        }

        internal SPList(SPWeb web, XElement element)
        {
            ParentWeb = web;
            Element = element;
            onQuickLaunch = (bool?)element.Attribute("OnQuickLaunch") ?? false;
        }

        public SPWeb ParentWeb { get; private set; }

        public Guid ID { get { return Element.Id(); } }

        public string Title { get { return Element.Get("Title"); } }

        public SPListItemCollection Items { get { return new SPListItemCollection(this); } }

        public IEnumerable<Workflow.SPWorkflowAssociation> WorkflowAssociations
        {
            get { return Element.Elements("WorkflowAssociation").Select(a => new Workflow.SPWorkflowAssociation(a)).ToList(); }
        }

        // The internal name of a field given by internal or display name; Title is always there.
        internal string FieldName(string name)
        {
            if (name == "Title")
                return name;
            XElement field = Element.Elements("Field").FirstOrDefault(f => f.Get("Name") == name || f.Get("DisplayName") == name);
            if (field == null)
                throw new ArgumentException("Value does not fall within the expected range.");
            return field.Get("Name");
        }

        internal string FieldName(Guid id)
        {
            XElement field = Element.Elements("Field").FirstOrDefault(f => f.Id() == id);
            if (field == null)
                throw new ArgumentException("Value does not fall within the expected range.");
            return field.Get("Name");
        }

        public SPListItem GetItemById(int id)
        {
            XElement item = Element.Elements("Item").FirstOrDefault(i => (int)i.Attribute("Id") == id);
            if (item == null)
                throw new ArgumentException("Item does not exist. It may have been deleted by another user.");
            return new SPListItem(this, item);
        }

        // A new item with the given values (by attribute name), saved.
        internal SPListItem AddItem(params object[] namesAndValues)
        {
            int id = Element.Elements("Item").Select(i => (int)i.Attribute("Id")).DefaultIfEmpty(0).Max() + 1;
            var element = new XElement("Item", new XAttribute("Id", id));
            for (int i = 0; i < namesAndValues.Length; i += 2)
                element.SetAttributeValue((string)namesAndValues[i], namesAndValues[i + 1]);
            Element.Add(element);
            FarmStore.Save();
            return new SPListItem(this, element);
        }

        public bool OnQuickLaunch
        {
            get { return onQuickLaunch; }
            set { onQuickLaunch = value; }
        }

        public void Update()
        {
            Element.SetAttributeValue("OnQuickLaunch", onQuickLaunch);
            // Only OnQuickLaunch is written back here, unlike SharePoint's Update, which saves
            // every changed list property.
            FarmStore.Save();
        }

        public void Delete()
        {
            Element.Remove();
            FarmStore.Save();
        }
    }

    public class SPDocumentLibrary : SPList
    {
        internal SPDocumentLibrary(SPWeb web, XElement element) : base(web, element)
        {
        }
    }

    public enum SPListTemplateType
    {
        GenericList = 100,
        DocumentLibrary = 101,
        Events = 106,
        Tasks = 107,
        WorkflowHistory = 140,
        SolutionCatalog = 121
    }

    public class SPException : Exception
    {
        public SPException(string message) : base(message)
        {
        }
    }
}
