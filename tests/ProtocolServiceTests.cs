/*
 * Drives a service-application cmdlet through pwsh against the shared web front end's farm, then
 * starts a host process for the new application and posts the web part form twice, expecting the
 * numbers 1 and then 2. Each PowerShell call dot-sources a stub script before running its command,
 * and Start launches processes with both streams redirected. Click replays the page's hidden
 * fields, so each post carries the state of the page it came from. The application must exist in
 * the farm file before the host is started and the web part is clicked.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace ObbeNor.Tests
{
    /// <summary>
    /// Joins the "web" collection, so xUnit passes in one WebFrontEnd shared by every class in that
    /// collection and does not run those classes in parallel.
    /// </summary>
    [Collection("web")]
    public class ProtocolServiceTests
    {
        readonly WebFrontEnd web;

        public ProtocolServiceTests(WebFrontEnd web)
        {
            this.web = web;
        }

        static Process Start(string file, string arguments)
        {
            // UseShellExecute must be false for stream redirection; callers read the redirected
            // streams themselves.
            return Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        }

        static string PowerShell(string command)
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "SharePoint.PowerShell.ps1");
            // The script path is wrapped in single quotes and the command's double quotes are
            // backslash-escaped, so the dot-source and the command reach pwsh as a single -Command
            // argument.
            Process pwsh = Start("pwsh", "-NoProfile -NonInteractive -Command \". '" + script + "'; " + command.Replace("\"", "\\\"") + "\"");
            // Standard output and standard error are joined, so callers can assert on a message
            // whichever stream carries it.
            string output = pwsh.StandardOutput.ReadToEnd() + pwsh.StandardError.ReadToEnd();
            pwsh.WaitForExit();
            return output;
        }

        // Clicks the web part's button with the content URI and gives back the result label.
        string Click(string page, string contentUri)
        {
            // The two names address the part's text box and its submit button; posting the
            // button's name with its caption is what a browser sends when that button is clicked.
            var fields = new NameValueCollection { { "part$ctl01", contentUri }, { "part$ctl02", "Get Protocol Number!" } };
            // Hidden inputs from the given page are copied into the post so the post-back
            // continues that page's state; the pattern only matches inputs written with exactly
            // this attribute order and quoting.
            foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                fields[hidden.Groups[1].Value] = hidden.Groups[2].Value;
            using (var client = new WebClient())
                return Encoding.UTF8.GetString(client.UploadValues(web.Url("portal.example/WebPart.aspx?part=ProtocolServiceWebPart"), fields));
        }

        [Fact]
        public void CmdletProvisionsTheApplicationAndTheWebPartGetsRisingNumbers()
        {
            const string New = "New-NewProtocolServiceApplication -Name Protocols -ApplicationPool ";
            // The -WhatIf run and the bad-pool run must create nothing, which the empty check
            // below confirms.
            Assert.Contains("What if", PowerShell(New + "'SharePoint Web Services Default' -WhatIf"));
            Assert.Contains("The specified application pool could not be found.", PowerShell(New + "'No Such Pool'"));
            // The farm file is reloaded on every call, so it sees changes made by the separate
            // pwsh processes.
            Func<XElement[]> protocols = () => web.Farm.Load().Descendants("ServiceApplication").Where(a => (string)a.Attribute("Name") == "Protocols").ToArray();
            Assert.Empty(protocols());
            PowerShell(New + "'SharePoint Web Services Default'");
            // Repeating the command must report the existing application rather than add another;
            // Single below requires exactly one.
            Assert.Contains("Protocol Service application exists.", PowerShell(New + "'SharePoint Web Services Default'"));
            var application = protocols().Single();
            Assert.Equal("ProtocolService", (string)application.Attribute("Database"));
            Assert.Equal("Online", (string)application.Attribute("Status"));

            // The host gets the application name and must announce it on its first output line
            // before the web part is used.
            Process host = Start("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharePointHost.exe") + " service ProtocolServiceApplicationHostFactory Protocols");
            try
            {
                Assert.StartsWith("Serving Protocols", host.StandardOutput.ReadLine());
                // The second click posts from the first response, so its hidden state comes from
                // that page, and the counter must rise from 1 to 2.
                string first = Click(web.Get("portal.example/WebPart.aspx?part=ProtocolServiceWebPart"), "http://portal.example/Documents/a.docx");
                Assert.Contains("value=\"Get Protocol Number!\" /><span>1</span>", first);
                Assert.Contains("value=\"Get Protocol Number!\" /><span>2</span>", Click(first, "http://portal.example/Documents/b.docx"));
            }
            finally
            {
                // Kill throws on a process that has already exited, hence the check.
                if (!host.HasExited)
                    host.Kill();
            }
        }
    }
}
