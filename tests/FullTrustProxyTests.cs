/*
 * Activates the full trust proxy feature on the web application and renders both customer web
 * parts through the shared web front end. It checks the rendered customers, the message shown when
 * the connection string is missing, and the sandboxed part's error once the feature is
 * deactivated.
 */
using System;
using Xunit;

namespace ObbeNor.Tests
{
    [Collection("web")]
    public class FullTrustProxyTests
    {
        const string Feature = "FullTrustProxyFeatureEventReceiver";
        readonly WebFrontEnd web;

        public FullTrustProxyTests(WebFrontEnd web)
        {
            this.web = web;
        }

        static void Host(string action)
        {
            Farm.Host("feature", action, Feature, "http://portal.example/", "webapp");
        }

        [Fact]
        public void BothWebPartsShowTheCustomersThroughTheRegisteredProxy()
        {
            // The connection string is escaped so it survives as a single query string value.
            string connection = Uri.EscapeDataString(WebFrontEnd.NWind);
            string[] parts = { "ObbeNor.SP2010.SanboxedWebPartWithFullTrust.ShowNWindCustomers.ShowNWindCustomers", "ObbeNor.SP2010.WebPartWithProxy.ShowNWindCustomers" };
            Host("activate");
            try
            {
                foreach (string part in parts)
                {
                    Assert.Contains("<td>ALFKI</td><td>Alfreds Futterkiste</td>", web.Get("portal.example/WebPart.aspx?part=" + part + "&SqlConnectionString=" + connection));
                    Assert.Contains("Please configure the SQL Connection String.", web.Get("portal.example/WebPart.aspx?part=" + part));
                }
            }
            finally
            {
                // Deactivating in finally leaves the farm without the proxy even when a check
                // above fails.
                Host("deactivate");
            }
            // With the proxy gone, the sandboxed part, the first in parts, must report an invalid
            // result instead of customers.
            Assert.Contains("Invalid result from remote proxy.", web.Get("portal.example/WebPart.aspx?part=" + parts[0] + "&SqlConnectionString=" + connection));
        }
    }
}
