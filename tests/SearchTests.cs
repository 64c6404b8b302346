using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ObbeNor.Tests
{
    [Collection("web")]
    public class SearchTests
    {
        readonly WebFrontEnd web;

        public SearchTests(WebFrontEnd web)
        {
            this.web = web;
        }

        [Fact]
        public void CoreResultsWebPartPassesTheUserNameAndListsTheTitles()
        {
            const string Xsl = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:param name=\"CurrentUserName\"/>" +
                "<xsl:template match=\"/\"><p><xsl:value-of select=\"$CurrentUserName\"/>: <xsl:value-of select=\"count(All_Results/Result)\"/></p></xsl:template></xsl:stylesheet>";
            string page = web.Get("portal.example/WebPart.aspx?part=ObbeNorCoreResultsWebPart&k=contoso&Xsl=" + Uri.EscapeDataString(Xsl));
            Assert.Contains("<p>Alice Smith: 2</p><div>Offer for Contoso</div><div>CRM offer for Contoso</div>", page);
        }

        // Runs a copy of the consumer whose App.config names the given search service.
        static string Consumer(string serviceUrl, string query)
        {
            string folder = Path.Combine(Path.GetTempPath(), "search-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string exe = Path.Combine(folder, "ObbeNor.SP2010.Search.SOAPConsumer.exe");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObbeNor.SP2010.Search.SOAPConsumer.exe"), exe);
            File.WriteAllText(exe + ".config", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObbeNor.SP2010.Search.SOAPConsumer.exe.config"))
                .Replace("http://127.0.0.1:8080/", serviceUrl));
            using (Process consumer = Process.Start(new ProcessStartInfo("mono", exe + " " + query) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = consumer.StandardOutput.ReadToEnd();
                consumer.WaitForExit();
                Directory.Delete(folder, true);
                return output.Trim().Replace("\r", "");
            }
        }

        [Fact]
        public void SoapConsumerPrintsTheHitsOrTheError()
        {
            Assert.Equal("Bike http://portal.example/Lists/Products/1_.000", Consumer(web.Url(""), "BIKE"));
            Assert.StartsWith("Search failed: ", Consumer("http://127.0.0.1:18099/", "bike"));
        }
    }
}
