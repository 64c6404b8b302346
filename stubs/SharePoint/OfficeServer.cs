// Stand-in for SharePoint Server's document management and Word Automation Services:
// content type ids and folders (items whose FileDirRef is the folder's FileLeafRef, their text
// content in the element), document sets and their export as a zip, the document id provider
// base, and Word conversion jobs. Word Automation Services converts nothing here (it is a
// renderer): a started job and its files are recorded in the farm (Farm/ConversionJob) and its
// status is read back from that record.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.SharePoint;

namespace Microsoft.SharePoint
{
    public sealed class SPContentTypeId
    {
        readonly string id;

        public SPContentTypeId(string id)
        {
            this.id = id;
        }

        // True for this content type and every one derived from it.
        public bool IsParentOf(SPContentTypeId id)
        {
            return id.id.StartsWith(this.id, StringComparison.OrdinalIgnoreCase);
        }
    }

    public class SPFolder
    {
        internal SPFolder(SPListItem item)
        {
            Item = item;
        }

        public SPListItem Item { get; private set; }

        // The files directly in the folder.
        internal SPListItem[] Files
        {
            get
            {
                return Item.ParentList.Items.Cast<SPListItem>().Where(i => i.Element.Get("FileDirRef") == Item.Element.Get("FileLeafRef")).ToArray();
            }
        }
    }
}

namespace Microsoft.Office.DocumentManagement
{
    public abstract class DocumentIdProvider
    {
        public abstract bool DoCustomSearchBeforeDefaultSearch { get; }

        public abstract string GenerateDocumentId(SPListItem listItem);

        public abstract string[] GetDocumentUrlsById(SPSite site, string documentId);

        public abstract string GetSampleDocumentIdText(SPSite site);
    }
}

namespace Microsoft.Office.DocumentManagement.DocumentSets
{
    public static class DocumentSetTemplate
    {
        public static readonly SPContentTypeId Id = new SPContentTypeId("0x0120D520");
    }

    public class DocumentSet
    {
        readonly SPFolder folder;

        DocumentSet(SPFolder folder)
        {
            this.folder = folder;
        }

        public SPListItem Item { get { return folder.Item; } }

        public static DocumentSet GetDocumentSet(SPFolder folder)
        {
            return DocumentSetTemplate.Id.IsParentOf(folder.Item.ContentTypeId) ? new DocumentSet(folder) : null;
        }

        // A zip of the set's documents.
        public byte[] Export()
        {
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create))
                foreach (SPListItem file in folder.Files)
                    using (Stream entry = archive.CreateEntry(file.File.Name).Open())
                    {
                        byte[] content = Encoding.UTF8.GetBytes(file.Element.Value);
                        entry.Write(content, 0, content.Length);
                    }
            return zip.ToArray();
        }
    }
}

namespace Microsoft.Office.Word.Server.Conversions
{
    public enum SaveFormat
    {
        /// <summary>
        /// Only XPS is defined here, so an unset OutputFormat is XPS; Word Automation Services'
        /// SaveFormat also has other members, such as PDF and the Word document formats.
        /// </summary>
        XPS
    }

    public class ConversionJobSettings
    {
        public bool UpdateFields { get; set; }

        public SaveFormat OutputFormat { get; set; }
    }

    public class ConversionJob
    {
        readonly string applicationName;
        readonly XElement files = new XElement("Files");

        public ConversionJob(string wordServiceApplicationProxyName)
        {
            if (!FarmStore.Root.Descendants("ServiceApplication").Any(a => a.Get("Name") == wordServiceApplicationProxyName))
                throw new ArgumentException("Word Automation Services application '" + wordServiceApplicationProxyName + "' was not found.");
            applicationName = wordServiceApplicationProxyName;
            Settings = new ConversionJobSettings();
            JobId = Guid.NewGuid();
        }

        public SPUserToken UserToken { get; set; }

        public ConversionJobSettings Settings { get; private set; }

        public Guid JobId { get; private set; }

        public string Name { get; set; }

        public void AddFile(string inputFile, string outputFile)
        {
            files.Add(new XElement("File", new XAttribute("Input", inputFile), new XAttribute("Output", outputFile), new XAttribute("Status", "NotStarted")));
        }

        public void Start()
        {
            FarmStore.Root.Add(new XElement("ConversionJob", new XAttribute("Id", JobId), new XAttribute("Name", Name ?? ""),
                new XAttribute("Application", applicationName), new XAttribute("User", UserToken == null ? "" : UserToken.Login),
                new XAttribute("OutputFormat", Settings.OutputFormat), new XAttribute("UpdateFields", Settings.UpdateFields), files.Elements()));
            FarmStore.Save();
        }
    }

    public class ConversionJobStatus
    {
        readonly XElement job;

        /// <summary>
        /// The subscriptionId argument is ignored here, so the job is matched only by its id and
        /// application name; in Word Automation Services it narrows the status to the items of that
        /// subscription, and null means the whole job.
        /// </summary>
        public ConversionJobStatus(string wordServiceApplicationProxyName, Guid jobId, Guid? subscriptionId)
        {
            job = FarmStore.Root.Elements("ConversionJob").First(j => j.Id() == jobId && j.Get("Application") == wordServiceApplicationProxyName);
        }

        public string Name { get { return job.Get("Name"); } }

        public int Count { get { return job.Elements("File").Count(); } }

        int WithStatus(string status)
        {
            return job.Elements("File").Count(f => f.Get("Status") == status);
        }

        public int Succeeded { get { return WithStatus("Succeeded"); } }

        public int Failed { get { return WithStatus("Failed"); } }

        public int InProgress { get { return WithStatus("InProgress"); } }

        public int Canceled { get { return WithStatus("Canceled"); } }

        public int NotStarted { get { return WithStatus("NotStarted"); } }
    }
}
