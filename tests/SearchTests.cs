/*
 * Checks two search clients: the core results web part, given an XSL through the query string, and
 * a SOAP console consumer run as a separate mono process. The consumer is copied into a fresh temp
 * folder with a config rewritten to point at the shared web front end, so the copy in the build
 * output is left unchanged.
 */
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
            // The stylesheet prints only the CurrentUserName parameter and the result count, so
            // the output shows whether the web part passes the user name in.
            const string Xsl = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:param name=\"CurrentUserName\"/>" +
                "<xsl:template match=\"/\"><p><xsl:value-of select=\"$CurrentUserName\"/>: <xsl:value-of select=\"count(All_Results/Result)\"/></p></xsl:template></xsl:stylesheet>";
            string page = "portal.example/WebPart.aspx?part=ObbeNorCoreResultsWebPart&k=contoso&Xsl=" + Uri.EscapeDataString(Xsl);
            Assert.Contains("<p>Alice Smith: 2</p><div>Offer for Contoso</div><div>CRM offer for Contoso</div>", web.Get(page));
            // Setting the attribute to null removes it from the farm root, so the parameter comes
            // through empty and only the colon and the count remain.
            Assert.Contains("<p>: 2</p>", web.Get(page, farm => farm.SetAttributeValue("CurrentUser", null)));
        }

        // Runs a copy of the consumer whose App.config names the test's web front end.
        string Consumer(string query)
        {
            string folder = Path.Combine(Path.GetTempPath(), "search-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string exe = Path.Combine(folder, "ObbeNor.SP2010.Search.SOAPConsumer.exe");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObbeNor.SP2010.Search.SOAPConsumer.exe"), exe);
            // The config's base address is swapped for this fixture's URL, so the consumer calls
            // the shared front end on its port.
            File.WriteAllText(exe + ".config", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObbeNor.SP2010.Search.SOAPConsumer.exe.config"))
                .Replace("http://127.0.0.1:8080/", web.Url("")));
            // Only standard output is redirected, and it is read to the end before waiting for
            // exit.
            using (Process consumer = Process.Start(new ProcessStartInfo("mono", exe + " " + query) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = consumer.StandardOutput.ReadToEnd();
                consumer.WaitForExit();
                // The folder, with the copied executable and config, is removed once the process
                // has exited.
                Directory.Delete(folder, true);
                // Trimming and dropping carriage returns makes the comparison independent of the
                // line endings the consumer writes.
                return output.Trim().Replace("\r", "");
            }
        }

        [Fact]
        public void SoapConsumerPrintsTheHits()
        {
            // The upper-case query must still find the item titled Bike.
            Assert.Equal("Bike http://portal.example/Lists/Products/1_.000", Consumer("BIKE"));
        }
    }
}
