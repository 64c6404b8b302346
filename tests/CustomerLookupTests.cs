/*
 * Starts NorthwindFeed.exe under mono on port 18091 and waits for its first output line as the
 * sign that it is listening. It then runs CustomerLookupExample.exe with that port as its HTTP
 * proxy and compares the printed customer fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ObbeNor.Tests
{
    public class CustomerLookupTests
    {
        static string Lookup(string customerId)
        {
            var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomerLookupExample.exe") + " " + customerId)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // Mono takes its default proxy from http_proxy, so the example's requests reach the
            // local feed instead of the network.
            start.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:18091";
            using (Process example = Process.Start(start))
            {
                string output = example.StandardOutput.ReadToEnd();
                // Reading to the end before waiting keeps a full output pipe from blocking the
                // child. The test fails if the process has not exited within 30 seconds.
                Assert.True(example.WaitForExit(30000));
                return output.Replace("\r", "");
            }
        }

        [Fact]
        public void LookupFillsTheCustomerFromTheFeed()
        {
            var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorthwindFeed.exe")) { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["NORTHWIND_PORT"] = "18091";
            using (Process feed = Process.Start(start))
            {
                try
                {
                    feed.StandardOutput.ReadLine();
                    Assert.Equal("CompanyName: Around the Horn\nContactName: Thomas Hardy\nContactTitle: Sales Representative\nCountry: UK\n", Lookup("AROUT"));
                }
                finally
                {
                    // Killing the feed in finally keeps it from outliving a failed test and
                    // holding the port.
                    if (!feed.HasExited)
                        feed.Kill();
                }
            }
        }
    }
}
