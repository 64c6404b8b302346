/*
 * Runs the document set export, the Word conversion console and the document ID provider against a
 * fresh farm, then checks the files, output and farm XML they produce.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace ObbeNor.Tests
{
    public class OfficeServerTests
    {
        [Fact]
        public void ExportDocumentSetZipsEachSetOnce()
        {
            string folder = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string saved = Environment.CurrentDirectory;
            // The export writes its zip files into the current directory, so the test points that
            // at an empty temp folder and restores it in finally.
            Environment.CurrentDirectory = folder;
            try
            {
                using (var farm = new Farm())
                {
                    Farm.Run("ExportDocumentSet.exe");
                    Assert.Equal(new[] { "WO-1001.zip", "WO-1002.zip" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
                    using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(folder, "WO-1001.zip")))
                    {
                        // The entries must come in this order, with the specification first.
                        Assert.Equal(new[] { "spec.txt", "notes.txt" }, zip.Entries.Select(e => e.FullName));
                        Assert.Equal("Replace the pump in hall 3.", new StreamReader(zip.Entries[0].Open()).ReadToEnd());
                    }
                    // With both zips already present, a rerun fails. The IOException from the
                    // program arrives wrapped by the reflection call in Farm.Run.
                    var rerun = Assert.Throws<TargetInvocationException>(() => Farm.Run("ExportDocumentSet.exe"));
                    Assert.IsType<IOException>(rerun.InnerException);

                    XElement root = farm.Load();
                    // Renaming WO-1002 to "Hall 3/WO-1002" and deleting WO-1001.zip makes the
                    // third run write WO-1001.zip again and "Hall 3_WO-1002.zip", with the slash
                    // turned into an underscore. It also leaves the old WO-1002.zip in place,
                    // which gives three files.
                    root.Descendants("Item").Single(i => (string)i.Attribute("Title") == "WO-1002").SetAttributeValue("Title", "Hall 3/WO-1002");
                    root.Document.Save(farm.Path);
                    File.Delete(Path.Combine(folder, "WO-1001.zip"));
                    Farm.Run("ExportDocumentSet.exe");
                    Assert.Equal(new[] { "Hall 3_WO-1002.zip", "WO-1001.zip", "WO-1002.zip" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
                }
            }
            finally
            {
                Environment.CurrentDirectory = saved;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WordConverterStartsAJobOfOneActivity()
        {
            using (var farm = new Farm())
            {
                string output = Farm.Run("WordConverterConsole.exe");
                // The job must hold exactly one activity, still not started.
                Assert.Contains("Total job activities:\t\t1", output);
                Assert.Contains("Job activities not started:\t\t1", output);
                XElement file = farm.Load().Element("ConversionJob").Element("File");
                // The conversion output is an .xps file beside its source in Shared Documents.
                Assert.Equal("http://portal.example/Shared Documents/CH03 - LINQ To Objects.xps", (string)file.Attribute("Output"));
            }
        }

        [Fact]
        public void DocumentIdProviderAssignsAndFindsIds()
        {
            using (new Farm())
            {
                // Assigning gives "ID" followed by 32 lowercase hex digits. Finding that ID must
                // lead back to the URL of item 1's document.
                string id = Farm.Host("docid", "assign", "http://portal.example/", "Documents", "1").Trim();
                Assert.Matches("^ID[0-9a-f]{32}$", id);
                Assert.Equal("http://portal.example/Documents/Report.docx", Farm.Host("docid", "find", "http://portal.example/", id).Trim());
            }
        }
    }
}
