// Stand-in for SharePoint's SPListItem and SPListItemCollection: items of a list in the farm
// file, their field values kept as attributes named by the fields' internal names.
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPListItemCollection : IEnumerable
    {
        readonly SPList list;

        internal SPListItemCollection(SPList list)
        {
            this.list = list;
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

        public string Title { get { return (string)this["Title"]; } }

        public object this[string fieldName]
        {
            get { return Element.Get(ParentList.FieldName(fieldName)); }
        }
    }
}
