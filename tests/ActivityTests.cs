/*
 * Runs two sample console programs in-process through Farm.Run and compares their captured output
 * line by line. One program checks card numbers. The other reads a destination from standard input
 * and writes it back only after a delay, which the test measures.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ObbeNor.Tests
{
    public class ActivityTests
    {
        [Fact]
        public void CreditCardExampleChecksTheLuhnSum()
        {
            string output = Farm.Run("CreditCardExample.exe", "4111-1111-1111-1111", "4111111111111112");
            // Trimming and removing carriage returns make the comparison hold under either newline
            // convention.
            Assert.Equal(new[] { "4111-1111-1111-1111: True", "4111111111111112: False" },
                output.Trim().Replace("\r", "").Split('\n'));
        }

        [Fact]
        public void VacationWorkflowWritesTheCountryAfterTenSeconds()
        {
            TextReader saved = Console.In;
            // The program's console reads now take "Norway" from this reader. The finally block
            // puts the real input back, even when the assertion fails.
            Console.SetIn(new StringReader("Norway\n"));
            var clock = Stopwatch.StartNew();
            try
            {
                string output = Farm.Run("ObbeNor.WF4.SampleFlow.exe");
                Assert.Equal(new[] { "Where would you like to go on vacation?", "Norway" }, output.Trim().Replace("\r", "").Split('\n'));
            }
            finally
            {
                Console.SetIn(saved);
            }
            // The elapsed time must lie between 9.5 and 30 seconds, so a program that answers at
            // once fails too.
            Assert.InRange(clock.Elapsed.TotalSeconds, 9.5, 30);
        }
    }
}
