/*
 * Starts two helper processes for the shared test collection: a SQL process on port 14330 and a
 * web server script on port 18080 that serves the fixture's farm file. The constructor returns
 * once a welcome page answers or after about a minute of retries, and Url and Get build every
 * request against that port. Dispose stops the web server's whole process group and the SQL
 * process, then disposes the farm.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace ObbeNor.Tests
{
    // The web front end stand-in (stubs/SharePointWeb/serve) on its own copy of the sample farm,
    // and the SQL Server stand-in with the NWind catalog.
    public sealed class WebFrontEnd : IDisposable
    {
        const int Port = 18080;
        /// <summary>
        /// Public so tests can reach the NWind catalog on the same port the constructor passes in
        /// SQL_PORT.
        /// </summary>
        public const string NWind = "Data Source=127.0.0.1,14330;Initial Catalog=NWind;User ID=sa;Password=sa";
        readonly Process process, sqlServer;
        /// <summary>
        /// Created with the fixture; its Path is given to the web server, so editing that file
        /// changes what pages render.
        /// </summary>
        public readonly Farm Farm = new Farm();

        public WebFrontEnd()
        {
            var sql = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlServer.exe")) { UseShellExecute = false, RedirectStandardOutput = true };
            sql.EnvironmentVariables["SQL_PORT"] = "14330";
            sqlServer = Process.Start(sql);
            // Blocks until the SQL process writes its first line; null means its output closed
            // before any line was written.
            if (sqlServer.StandardOutput.ReadLine() == null)
                throw new InvalidOperationException("The SQL Server stand-in did not start on 127.0.0.1:14330; is the port in use?");
            // setsid puts the bash script in a new session and process group, which Dispose later
            // signals as a whole.
            var start = new ProcessStartInfo("setsid", "bash " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "SharePointWeb", "serve"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["SP_FARM"] = Farm.Path;
            start.EnvironmentVariables["SP_WEB_PORT"] = Port.ToString();
            // Set both for the web server and for this test process, so processes started later
            // from here inherit the same services URL.
            Environment.SetEnvironmentVariable("SP_SERVICES_URL", start.EnvironmentVariables["SP_SERVICES_URL"] = "http://127.0.0.1:18090/");
            process = Process.Start(start);
            // Reading both redirected streams asynchronously keeps the server from blocking on a
            // full pipe.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Polls once a second up to 60 times; if the server never answers, the constructor
            // still returns and the first request in a test fails.
            for (int i = 0; i < 60; i++)
            {
                try
                {
                    Get("portal.example/WebPart.aspx?part=ShowWelcome");
                    return;
                }
                catch (WebException)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        public string Url(string path)
        {
            return "http://127.0.0.1:" + Port + "/" + path;
        }

        public string Get(string path)
        {
            using (var client = new WebClient())
                return client.DownloadString(Url(path));
        }

        // The page on the farm as edit changes it; the farm is put back afterwards.
        public string Get(string path, Action<XElement> edit)
        {
            // The edit runs before Save, so if it throws, the file is untouched; only once the
            // edited farm is saved does finally need to restore it.
            string saved = File.ReadAllText(Farm.Path);
            XDocument farm = XDocument.Parse(saved);
            edit(farm.Root);
            farm.Save(Farm.Path);
            try
            {
                return Get(path);
            }
            finally
            {
                // Writes back the original text byte for byte rather than a re-serialized
                // document.
                File.WriteAllText(Farm.Path, saved);
            }
        }

        public void Dispose()
        {
            // The minus before the id makes kill signal the process group created by setsid, which
            // also stops the script's child processes.
            Process.Start("kill", "-TERM -- -" + process.Id).WaitForExit();
            if (!sqlServer.HasExited)
                sqlServer.Kill();
            Farm.Dispose();
        }
    }

    [CollectionDefinition("web")]
    public class WebCollection : ICollectionFixture<WebFrontEnd>
    {
    }
}
