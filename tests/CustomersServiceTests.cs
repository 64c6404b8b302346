/*
 * Runs CustomersService.exe and then the console consumer as separate mono processes. The
 * consumer's output must list all three customers and then ID001 again, one line each.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ObbeNor.Tests
{
    public class CustomersServiceTests
    {
        static Process Mono(string program)
        {
            return Process.Start(new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program)) { UseShellExecute = false, RedirectStandardOutput = true });
        }

        [Fact]
        public void ConsumerListsEveryCustomerThenID001()
        {
            using (Process service = Mono("CustomersService.exe"))
            {
                try
                {
                    // ReadLine blocks until the service writes its first line, so the consumer
                    // does not connect before the service is up.
                    service.StandardOutput.ReadLine();
                    using (Process consumer = Mono("ObbeNor.WCFCustomerService.ConsoleConsumer.exe"))
                    {
                        string output = consumer.StandardOutput.ReadToEnd();
                        Assert.True(consumer.WaitForExit(30000));
                        Assert.Equal(new[]
                        {
                            "ID001: Contoso Ltd, Anna Berg, Sweden", "ID002: Fabrikam Inc, John Carter, USA",
                            "ID003: Northwind Traders, Luca Rossi, Italy", "ID001: Contoso Ltd, Anna Berg, Sweden"
                        }, output.Trim().Replace("\r", "").Split('\n'));
                    }
                }
                finally
                {
                    // Killing the service in finally stops it even when an assertion fails, so it
                    // never lingers after the test.
                    if (!service.HasExited)
                        service.Kill();
                }
            }
        }
    }
}
