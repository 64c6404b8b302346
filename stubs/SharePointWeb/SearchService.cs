// Stand-in for SharePoint's search web service (_vti_bin/search.asmx): Query takes a QueryPacket
// and answers a ResponsePacket with the hits of the same search over the farm web as the search
// web parts use.
using System.Linq;
using System.Web.Services;
using System.Xml.Linq;
using Microsoft.SharePoint;

namespace SharePointWeb
{
    [WebService(Namespace = "urn:Microsoft.Search")]
    [WebServiceBinding(Name = "QueryServiceSoap", Namespace = "urn:Microsoft.Search")]
    public class SearchService : WebService
    {
        [WebMethod]
        public string Query(string queryXml)
        {
            XElement queryText = XDocument.Parse(queryXml).Descendants().First(e => e.Name.LocalName == "QueryText");
            var hits = FarmSearch.Query(SPContext.Current.Web, queryText.Value).ToList();
            XNamespace response = "urn:Microsoft.Search.Response", document = "urn:Microsoft.Search.Response.Document";
            return new XElement(response + "ResponsePacket", new XElement(response + "Response",
                new XElement(response + "Range",
                    new XElement(response + "StartAt", 1), new XElement(response + "Count", hits.Count), new XElement(response + "TotalAvailable", hits.Count),
                    new XElement(response + "Results", hits.Select(h => new XElement(document + "Document",
                        new XElement(document + "Title", h.Key), new XElement(document + "Action", new XElement(document + "LinkUrl", h.Value)))))),
                new XElement(response + "Status", "SUCCESS"))).ToString();
        }
    }
}
