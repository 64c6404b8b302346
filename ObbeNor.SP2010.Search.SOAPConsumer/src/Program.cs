/*
 * A console client sends the command-line words as one query to the SharePoint search Query web
 * service and prints each hit's title and link. The call runs asynchronously, and Main blocks on
 * an event that the completion handler sets after printing or after a failure.
 */
using System;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ObbeNor.SP2010.Search.SOAPConsumer.SearchServiceReference;

namespace ObbeNor.SP2010.Search.SOAPConsumer
{
    class Program
    {
        static void Main(string[] args)
        {
            XNamespace query = "urn:Microsoft.Search.Query";
            var packet = new XElement(query + "QueryPacket", new XElement(query + "Query",
                new XElement(query + "Context", new XElement(query + "QueryText", new XAttribute("type", "STRING"), string.Join(" ", args)))));
            var done = new ManualResetEvent(false);
            var service = new QueryService();
            service.QueryCompleted += (sender, e) =>
            {
                try
                {
                    // e.Result rethrows the call's error, caught below; First throws when a
                    // Document has no Title child or no LinkUrl at any depth, which stops the
                    // remaining output.
                    foreach (XElement document in XDocument.Parse(e.Result).Descendants().Where(d => d.Name.LocalName == "Document"))
                        Console.WriteLine("{0} {1}", document.Elements().First(t => t.Name.LocalName == "Title").Value,
                            document.Descendants().First(u => u.Name.LocalName == "LinkUrl").Value);
                }
                catch (Exception error)
                {
                    Console.WriteLine("Search failed: " + error.Message);
                }
                // Set after the try so Main returns even when the search or parsing fails.
                done.Set();
            };
            service.QueryAsync(packet.ToString());
            done.WaitOne();
        }
    }
}
