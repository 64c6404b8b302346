/*
 * Each Farm copies stubs/farm.xml to a uniquely named temp file and points SP_FARM at it; Dispose
 * deletes the copy and restores the earlier value. Run and Host execute programs in this process
 * with Console.Out redirected to a StringWriter. Test parallelization is turned off because
 * SP_FARM and Console.Out are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObbeNor.Tests
{
    // A fresh copy of the sample farm for one test, named by SP_FARM; and a way to run a console
    // program of the project with its output captured.
    public sealed class Farm : IDisposable
    {
        /// <summary>
        /// A new GUID in the name gives each Farm its own file, so no test sees another's changes.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "farm-" + Guid.NewGuid() + ".xml");
        /// <summary>
        /// Read before the constructor sets SP_FARM. When it was unset, Dispose passes null back,
        /// which removes the variable.
        /// </summary>
        readonly string previous = Environment.GetEnvironmentVariable("SP_FARM");

        public Farm()
        {
            // The template is found one folder above the test binaries.
            File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "farm.xml"), Path);
            Environment.SetEnvironmentVariable("SP_FARM", Path);
        }

        public XElement Load()
        {
            return XDocument.Load(Path).Root;
        }

        // The descriptions logged to the workflow history lists.
        public string[] History()
        {
            return Load().Descendants("List").Where(l => (string)l.Attribute("Title") == "Workflow History")
                .Elements("Item").Select(i => (string)i.Attribute("Description")).ToArray();
        }

        public static string Run(string assemblyFile, params string[] args)
        {
            Assembly assembly = Assembly.LoadFrom(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyFile));
            MethodInfo main = assembly.EntryPoint;
            // A Main with a parameter gets the arguments as one string array. An exception from
            // Main reaches the caller wrapped in TargetInvocationException.
            return Output(() => main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { args }));
        }

        // What the action writes to the console.
        public static string Output(Action action)
        {
            TextWriter saved = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                // The console is restored even when the action throws. In that case the exception
                // propagates and the captured text is lost.
                Console.SetOut(saved);
            }
            return output.ToString();
        }

        public static string Host(params string[] args)
        {
            // Main must return 0, or the assertion throws before any output is returned.
            return Output(() => Assert.Equal(0, SharePointHost.Program.Main(args)));
        }

        public void Dispose()
        {
            File.Delete(Path);
            Environment.SetEnvironmentVariable("SP_FARM", previous);
        }
    }
}
