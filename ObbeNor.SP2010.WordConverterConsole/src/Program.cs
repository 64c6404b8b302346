using System;
using Microsoft.SharePoint;
using Microsoft.Office.Word.Server.Conversions;

namespace ObbeNor.SP2010.WordConverterConsole
{
    class Program
    {
        static void Main(string[] args)
        {
            //Start a conversion job going Word (.doc) to XPS (.xps).
            Guid jobId = StartConversionJobFromWordToXPS("Shared%20Documents/CH03 - LINQ To Objects.doc");

            //Read the job status (not necessary).
            MonitorJob(jobId);
        }

        /// <summary>
        /// Converts a Word (.doc) file to XPS (.xps) using the Word Automation Services.
        /// </summary>
        /// <param name="sourceFileUrl">Relative URL to the Word document to be converted (same site collection only!).</param>
        private static Guid StartConversionJobFromWordToXPS(String sourceFileUrl)
        {
            String spSiteUrl = "http://portal.example/";
            String conversionServiceApplicationName = "Word Automation Services";

            using (SPSite site = new SPSite(spSiteUrl))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    SPFile sourceFile = web.GetFile(sourceFileUrl);

                    //Perform conversion job
                    ConversionJob job = new ConversionJob(conversionServiceApplicationName);
                    // The job runs under the site's user token.
                    job.UserToken = site.UserToken;

                    job.Settings.UpdateFields = true;
                    job.Settings.OutputFormat = SaveFormat.XPS;

                    // AddFile is given absolute URLs, so the web URL is prefixed to the
                    // library-relative file URL.
                    String sourceFileFullUrl = web.Url + "/" + sourceFile.Url;
                    // The output goes beside the source under the same name with .xps in place of
                    // .doc, e.g. "Shared Documents/CH03.doc" becomes "Shared Documents/CH03.xps".
                    String destinationFileFullUrl = web.Url + "/" + sourceFile.Url.Replace(".doc", ".xps");
                    job.AddFile(sourceFileFullUrl, destinationFileFullUrl);

                    // Start only submits the job; the server converts later, so a status read
                    // right afterwards can still show activities not started or in progress.
                    job.Start();

                    // Only the ID is returned, because the site and web are disposed when this
                    // method exits.
                    return job.JobId;
                }
            }
        }

        /// <summary>
        /// Prints a few status values regarding the Conversion Job (optional step).
        /// </summary>
        /// <param name="jobId">Job to be monitored using its ID.</param>
        private static void MonitorJob(Guid jobId)
        {
            // The service application name must match the one the job was created with, or the job
            // ID won't be found.
            ConversionJobStatus status = new ConversionJobStatus("Word Automation Services", jobId, null);
            Console.WriteLine("Job name: {0}", status.Name);
            Console.WriteLine("Total job activities:\t\t{0}", status.Count);
            Console.WriteLine("Job activities succeeded:\t\t{0}", status.Succeeded);
            Console.WriteLine("Job activities failed:\t\t{0}", status.Failed);
            Console.WriteLine("Job activities in progress:\t\t{0}", status.InProgress);
            Console.WriteLine("Job activities canceled:\t\t{0}", status.Canceled);
            Console.WriteLine("Job activities not started:\t\t{0}", status.NotStarted);
        }
    }
}
