using Microsoft.SharePoint;
using Microsoft.Office.DocumentManagement.DocumentSets;
using System.IO;

namespace ObbeNor.SP2010.ExportDocumentSet
{
    class Program
    {
        static void Main(string[] args)
        {
            using (SPSite site = new SPSite("http://intranet.example/"))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    SPList list = web.Lists["Work Orders"];
                    foreach (SPListItem item in list.Items)
                    {
                        // IsParentOf also matches content types derived from Document Set, so
                        // custom set types are exported too; plain items are skipped.
                        if (DocumentSetTemplate.Id.IsParentOf(item.ContentTypeId))
                        {
                            DocumentSet docSet = DocumentSet.GetDocumentSet(item.Folder);
                            // Export returns the whole set as one in-memory array, so large sets
                            // cost their full size in memory.
                            byte[] docSetBytes = docSet.Export();

                            // FileMode.CreateNew throws IOException if a zip with this title
                            // already exists, so a rerun in the same folder, or two sets sharing a
                            // title, stops the whole export at that item. Characters not allowed in a
                            // file name, path separators among them, become underscores, so each zip
                            // is written in the working folder.
                            using (FileStream fs = new FileStream(string.Join("_", docSet.Item.Title.Split(Path.GetInvalidFileNameChars())) + ".zip", FileMode.CreateNew, FileAccess.Write, FileShare.None))
                            {
                                using (BinaryWriter writer = new BinaryWriter(fs))
                                {
                                    writer.Write(docSetBytes);
                                    writer.Flush();
                                }
                            }
                        }
                    }
                }
        
            }
        }
    }
}
