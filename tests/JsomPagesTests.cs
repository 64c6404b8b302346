/*
 * Loads JSOM pages from the shared web front end in headless Chromium and reads the message their
 * script writes into the page. The same page is opened under two host names, and each must show
 * the title of its own web.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace ObbeNor.Tests
{
    [Collection("web")]
    public class JsomPagesTests
    {
        readonly WebFrontEnd web;

        public JsomPagesTests(WebFrontEnd web)
        {
            this.web = web;
        }

        // The page's message after its script has run in headless Chromium.
        string Message(string path)
        {
            // Each run gets a fresh profile folder, which is deleted once Chromium exits.
            string profile = Path.Combine(Path.GetTempPath(), "chromium-" + Guid.NewGuid());
            // --virtual-time-budget=5000 gives the page's scripts five seconds of virtual time
            // before --dump-dom prints the resulting DOM to standard output.
            var start = new ProcessStartInfo("chromium", "--headless --no-sandbox --disable-gpu --no-first-run --disable-background-networking " +
                "--disable-component-update --disable-sync --disable-quic --user-data-dir=" + profile + " --virtual-time-budget=5000 --dump-dom " + web.Url(path))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process chromium = Process.Start(start))
            {
                // Standard error is read asynchronously and discarded, so a full error pipe cannot
                // stall Chromium while standard output is read.
                chromium.ErrorDataReceived += (sender, e) => { };
                chromium.BeginErrorReadLine();
                string dom = chromium.StandardOutput.ReadToEnd();
                chromium.WaitForExit();
                Directory.Delete(profile, true);
                // When no message div is found, the failed match's group gives an empty string
                // rather than null.
                return Regex.Match(dom, "<div id=\"message\">([^<]*)</div>").Groups[1].Value;
            }
        }

        [Fact]
        public void PagesShowTheTitleOfTheWebTheyAreOpenedUnder()
        {
            Assert.Equal("Web title: Portal", Message("portal.example/_layouts/ObbeNor.SP2013.JSOM/ShowECMAScriptInAction.aspx"));
            Assert.Equal("Web title: Intranet", Message("intranet.example/_layouts/ObbeNor.SP2013.JSOM/ShowECMAScriptInAction.aspx"));
            Assert.Equal("Web title: Intranet", Message("intranet.example/_layouts/ObbeNor.SP2013.JSOM/UseJQueryWithECMAScript.aspx"));
        }
    }
}
