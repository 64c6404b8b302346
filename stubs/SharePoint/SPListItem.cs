// Stand-in for SharePoint's SPListItem and SPListItemCollection: items of a list in the farm
// file, their field values kept as attributes named by the fields' internal names
// (List/Field: Id, Name, DisplayName, Type).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Workflow;

namespace Microsoft.SharePoint
{
    public class SPListItemCollection : IEnumerable
    {
        readonly SPList list;

        internal SPListItemCollection(SPList list)
        {
            this.list = list;
        }

        public SPListItem this[int index]
        {
            get { return new SPListItem(list, list.Element.Elements("Item").ElementAt(index)); }
        }

        public IEnumerator GetEnumerator()
        {
            return list.Element.Elements("Item").Select(i => new SPListItem(list, i)).ToList().GetEnumerator();
        }
    }

    public class SPListItem
    {
        internal readonly XElement Element;

        internal SPListItem(SPList list, XElement element)
        {
            ParentList = list;
            Element = element;
        }

        public SPList ParentList { get; private set; }

        public int ID { get { return (int)Element.Attribute("Id"); } }

        public SPContentTypeId ContentTypeId { get { return new SPContentTypeId(Element.Get("ContentTypeId", "0x01")); } }

        // The folder that the item is, for a folder or document set.
        public SPFolder Folder { get { return new SPFolder(this); } }

        public SPFile File { get { return Element.Attribute("FileLeafRef") == null ? null : new SPFile(this); } }

        // The site-relative URL: a document library's file, else the item in its list.
        public string Url
        {
            get
            {
                string file = Element.Get("FileLeafRef"), folder = Element.Get("FileDirRef");
                return file != null ? ParentList.Title + "/" + (folder != null ? folder + "/" : "") + file : "Lists/" + ParentList.Title + "/" + ID + "_.000";
            }
        }

        public string Title { get { return (string)this["Title"]; } }

        public object this[string fieldName]
        {
            get { return GetValue(ParentList.FieldName(fieldName)); }
            set { SetValue(ParentList.FieldName(fieldName), value); }
        }

        public object this[Guid fieldId]
        {
            get { return GetValue(ParentList.FieldName(fieldId)); }
            set { SetValue(ParentList.FieldName(fieldId), value); }
        }

        // The stored text converted to the field's type: Number as double, Integer and ModStat
        // as int, anything else as text.
        object GetValue(string name)
        {
            string text = Element.Get(name);
            XElement field = ParentList.Element.Elements("Field").FirstOrDefault(f => f.Get("Name") == name);
            string type = field == null ? "Text" : field.Get("Type", "Text");
            if (text == null)
                return null;
            if (type == "Number")
                return double.Parse(text, CultureInfo.InvariantCulture);
            if (type == "Integer" || type == "ModStat")
                return int.Parse(text, CultureInfo.InvariantCulture);
            return text;
        }

        void SetValue(string name, object value)
        {
            Element.SetAttributeValue(name, value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        // The workflows started on this item.
        public SPWorkflowCollection Workflows
        {
            get
            {
                return new SPWorkflowCollection(ParentList.ParentWeb.Element.Elements("Workflow")
                    .Where(w => w.Get("ListId") == ParentList.ID.ToString() && w.Get("ItemId") == ID.ToString())
                    .Select(w => new SPWorkflow(ParentList.ParentWeb, w)));
            }
        }

        // Saves the item without raising any event.
        public void SystemUpdate()
        {
            FarmStore.Save();
        }

        // Saves the item; the workflows running on it get the change.
        public void Update()
        {
            FarmStore.Save();
            SPWorkflowManager.ItemChanged(this);
        }
    }
}
