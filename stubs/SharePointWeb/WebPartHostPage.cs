// Stand-in for a SharePoint web part page: puts the web part named by the query string's "part"
// on the page, sets its properties from the other query string values and renders its child
// controls. Values that name no property are saved properties the part no longer has: they go to
// IVersioningPersonalizable.Load, as ASP.NET personalization hands them on.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SharePointWeb
{
    public class WebPartHostPage : Page
    {
        protected HtmlForm form1;
        protected PlaceHolder partZone;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            string typeName = Request.QueryString["part"];
            Type type = BuildManager.GetReferencedAssemblies().Cast<System.Reflection.Assembly>()
                .SelectMany(a => a.GetTypes()).First(t => t.FullName == typeName || t.Name == typeName);
            var part = (WebPart)Activator.CreateInstance(type);
            part.ID = "part";
            var unknown = new Hashtable();
            foreach (string key in Request.QueryString.AllKeys.Where(k => k != "part"))
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(part)[key];
                if (property == null)
                    unknown[key] = Request.QueryString[key];
                else
                    property.SetValue(part, property.Converter.ConvertFromInvariantString(Request.QueryString[key]));
            }
            var versioning = part as IVersioningPersonalizable;
            if (versioning != null && unknown.Count > 0)
                versioning.Load(unknown);
            partZone.Controls.Add(new ChildrenOnly(part));
            // Postbacks go back to the farm URL, not the page it was mapped to.
            form1.Action = Request.RawUrl;
        }

        // Renders the part's child controls without the part's own outer tag.
        class ChildrenOnly : Control
        {
            readonly WebPart part;

            public ChildrenOnly(WebPart part)
            {
                this.part = part;
                Controls.Add(part);
            }

            protected override void Render(HtmlTextWriter writer)
            {
                foreach (Control child in part.Controls)
                    child.RenderControl(writer);
            }
        }
    }
}
