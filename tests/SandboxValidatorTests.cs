/*
 * Runs one Farm.Host session that activates a validator feature, uploads packages while it is
 * active and after deactivation, and checks the line printed for each step. It then opens the page
 * named in the refusal and checks that the package and assembly names appear there HTML-encoded.
 */
using System;
using System.Linq;
using Xunit;

namespace ObbeNor.Tests
{
    [Collection("web")]
    public class SandboxValidatorTests
    {
        readonly WebFrontEnd web;

        public SandboxValidatorTests(WebFrontEnd web)
        {
            this.web = web;
        }

        [Fact]
        public void ValidatorRefusesObbeNorPackagesAndAssembliesWhileActive()
        {
            const string Portal = "http://portal.example/";
            // Each upload step gives the URL, the package and its assemblies; indexes 0 and 4
            // belong to the activation and deactivation steps, which is why they are not checked.
            string[] lines = Farm.Host("feature", "activate", "SandboxValidatorFeatureEventReceiver", Portal, "webapp",
                "upload", Portal, "Contoso.wsp", "Contoso.dll",
                "upload", Portal, "ObbeNor.wsp", "Contoso.dll",
                "upload", Portal, "Contoso.wsp", "Contoso.dll", "ObbeNor<b>.dll",
                "feature", "deactivate", "SandboxValidatorFeatureEventReceiver", Portal, "webapp",
                "upload", Portal, "ObbeNor.wsp", "ObbeNor.dll").Split('\n').Select(l => l.Trim()).ToArray();
            Assert.Equal("Accepted Contoso.wsp", lines[1]);
            Assert.Equal("Refused ObbeNor.wsp: Invalid solution package", lines[2]);
            // The refusal message quotes this URL with the raw names, so the angle brackets appear
            // unescaped here.
            const string Url = "/_layouts/ObbeNor.SP2010.SandboxValidator/InvalidAssembly.aspx?package=Contoso.wsp&assembly=ObbeNor<b>.dll";
            Assert.Equal("Refused Contoso.wsp: Invalid assembly file " + Url, lines[3]);
            Assert.Equal("Accepted ObbeNor.wsp", lines[5]);

            // The angle brackets are percent-encoded by hand to make a valid request URL.
            string page = web.Get("portal.example" + Url.Replace("<", "%3C").Replace(">", "%3E"));
            Assert.Contains("<span id=\"solutionPackageName\">Contoso.wsp</span>", page);
            Assert.Contains("<span id=\"assemblyName\">ObbeNor&lt;b&gt;.dll</span>", page);
        }
    }
}
