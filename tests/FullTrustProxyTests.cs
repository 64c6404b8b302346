using System;
using System.Data;
using System.Linq;
using Microsoft.SharePoint.Utilities;
using ObbeNor.SP2010.FullTrustProxy;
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
            SharePointHost.Program.Main(new[] { "feature", action, Feature, "http://portal.example/", "webapp" });
        }

        [Fact]
        public void BothWebPartsShowTheCustomersThroughTheRegisteredProxy()
        {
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
                Host("deactivate");
            }
            Assert.Contains("Invalid result from remote proxy.", web.Get("portal.example/WebPart.aspx?part=" + parts[0] + "&SqlConnectionString=" + connection));
        }

        [Fact]
        public void OnlyARegisteredOperationRuns()
        {
            var args = new RetrieveNWindCustomersArgs { SqlConnectionString = WebFrontEnd.NWind };
            Func<object> run = () => SPUtility.ExecuteRegisteredProxyOperation(typeof(RetrieveNWindCustomers).Assembly.FullName, typeof(RetrieveNWindCustomers).FullName, args);
            Assert.Null(run());
            Host("activate");
            var data = (DataSet)run();
            Assert.Equal(5, data.Tables[0].Rows.Count);
            Assert.Equal("ALFKI", data.Tables[0].Rows.Cast<DataRow>().First()["CustomerID"]);
            Host("deactivate");
            Assert.Null(run());
            Assert.Empty(web.Farm.Load().Descendants("ProxyOperationType"));
        }
    }
}
