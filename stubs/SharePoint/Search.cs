// Stand-in for SharePoint Server's search: a query matches the titles of the items in the lists
// of a farm web (case-insensitive, every term), and its results are an All_Results document with
// a Result (title, url) per hit. Also the core results web part, which renders the results of the
// page's query (its "k" parameter) through its XSL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;
using Microsoft.Office.Server.Search.Query;

namespace Microsoft.SharePoint
{
    internal static class FarmSearch
    {
        // The title and site-relative URL of each item of the web whose title has every term.
        public static IEnumerable<KeyValuePair<string, string>> Query(SPWeb web, string queryText)
        {
            string[] terms = (queryText ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return web.Lists.All.SelectMany(list => list.Items.Cast<SPListItem>())
                .Where(item => terms.Length > 0 && terms.All(t => (item.Title ?? "").IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0))
                .Select(item => new KeyValuePair<string, string>(item.Title, web.Url + "/" + item.Url)).ToList();
        }
    }
}

namespace Microsoft.Office.Server.Search.Query
{
    public class Location
    {
        internal Location(XmlDocument result)
        {
            Result = result;
        }

        public XmlDocument Result { get; private set; }
    }

    public class LocationList : List<Location>
    {
    }

    public class QueryManager : List<LocationList>
    {
    }
}

namespace Microsoft.Office.Server.Search.WebControls
{
    using Microsoft.SharePoint;

    public class ArgumentClassWrapper
    {
        internal readonly XsltArgumentList Arguments = new XsltArgumentList();

        public void AddParameter(string name, string namespaceUri, object parameter)
        {
            Arguments.AddParam(name, namespaceUri, parameter);
        }
    }

    // The query of a page, run once for all its search web parts.
    public class SharedQueryManager
    {
        SharedQueryManager(QueryManager queryManager)
        {
            QueryManager = queryManager;
        }

        public QueryManager QueryManager { get; private set; }

        public static SharedQueryManager GetInstance(Page page)
        {
            var manager = (SharedQueryManager)page.Items[typeof(SharedQueryManager)];
            if (manager == null)
            {
                var results = new XElement("All_Results", FarmSearch.Query(SPContext.Current.Web, page.Request["k"])
                    .Select(r => new XElement("Result", new XElement("title", r.Key), new XElement("url", r.Value))));
                var document = new XmlDocument();
                document.LoadXml(results.ToString());
                var queryManager = new QueryManager { new LocationList { new Location(document) } };
                page.Items[typeof(SharedQueryManager)] = manager = new SharedQueryManager(queryManager);
            }
            return manager;
        }
    }

    public class CoreResultsWebPart : Microsoft.SharePoint.WebPartPages.DataFormWebPart
    {
        protected override void CreateChildControls()
        {
            Render(SharedQueryManager.GetInstance(Page).QueryManager[0][0].Result);
        }
    }
}

namespace Microsoft.SharePoint.WebPartPages
{
    // A web part that renders XML through its XSL (a property a page can set).
    public class DataFormWebPart : WebPart
    {
        const string DefaultXsl = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" +
            "<xsl:template match=\"/\"><xsl:for-each select=\"All_Results/Result\"><a href=\"{url}\"><xsl:value-of select=\"title\"/></a><br/></xsl:for-each></xsl:template>" +
            "</xsl:stylesheet>";

        [WebBrowsable(true), Personalizable(PersonalizationScope.Shared)]
        public string Xsl { get; set; }

        protected virtual void ModifyXsltArgumentList(Office.Server.Search.WebControls.ArgumentClassWrapper argList)
        {
        }

        protected void Render(XmlDocument data)
        {
            var transform = new XslCompiledTransform();
            transform.Load(XmlReader.Create(new StringReader(string.IsNullOrEmpty(Xsl) ? DefaultXsl : Xsl)));
            var arguments = new Office.Server.Search.WebControls.ArgumentClassWrapper();
            ModifyXsltArgumentList(arguments);
            var output = new StringWriter();
            XmlWriterSettings settings = transform.OutputSettings.Clone();
            settings.OmitXmlDeclaration = true;
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            using (XmlWriter writer = XmlWriter.Create(output, settings))
                transform.Transform(data, arguments.Arguments, writer);
            Controls.Add(new LiteralControl(output.ToString()));
        }
    }
}
