/*
 * Activates, deactivates and upgrades features through the host and console programs, checking the
 * lists and output they leave in a fresh farm.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ObbeNor.Tests
{
    public class FeatureTests
    {
        static XElement[] SampleLists(Farm farm)
        {
            return farm.Load().Descendants("List").Where(l => (string)l.Attribute("Title") == "Sample List").ToArray();
        }

        [Fact]
        public void SampleFeatureCreatesTheListOnceAndDeletesIt()
        {
            using (var farm = new Farm())
            {
                // Activating twice must still leave exactly one Sample List, created from the
                // Events template and shown on the quick launch.
                Farm.Host("feature", "activate", "SampleWebPartEventReceiver", "http://portal.example/",
                    "feature", "activate", "SampleWebPartEventReceiver", "http://portal.example/");
                XElement list = SampleLists(farm).Single();
                Assert.Equal("Events", (string)list.Attribute("Template"));
                Assert.True((bool)list.Attribute("OnQuickLaunch"));

                // Deactivation removes the list again.
                Farm.Host("feature", "deactivate", "SampleWebPartEventReceiver", "http://portal.example/");
                Assert.Empty(SampleLists(farm));
            }
        }

        [Fact]
        public void UpgradeFeatureUpgradesOnlyOutdatedFeatures()
        {
            using (var farm = new Farm())
            {
                // The first run upgrades the one outdated feature and reports it. A second run
                // finds nothing outdated and prints nothing.
                string first = Farm.Run("UpgradeFeature.exe");
                Assert.Equal("Upgrading feature OffersLists from version 1.0.0.0 to version 2.0.0.0", first.Trim());
                Assert.Equal("", Farm.Run("UpgradeFeature.exe"));
            }
        }
    }
}
