// Stand-in for SharePoint's configuration and content databases: one XML farm file, named by
// the environment variable SP_FARM (default farm.xml in the working folder). Every update call
// saves it, so separate processes see each other's changes.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

[assembly: InternalsVisibleTo("SharePointHost")]
[assembly: InternalsVisibleTo("Microsoft.SharePoint.PowerShell")]
[assembly: InternalsVisibleTo("SharePointWeb")]
[assembly: InternalsVisibleTo("ObbeNor.Tests")]

namespace Microsoft.SharePoint
{
    internal static class FarmStore
    {
        static XDocument document;
        static string loadedPath;
        static DateTime loadedTime;

        public static string FilePath
        {
            get { return Path.GetFullPath(Environment.GetEnvironmentVariable("SP_FARM") ?? "farm.xml"); }
        }

        // The farm as it is in the file now; the loaded tree is kept while the file is unchanged.
        public static XElement Root
        {
            get
            {
                lock (typeof(FarmStore))
                {
                    string path = FilePath;
                    if (!File.Exists(path))
                        throw new FileNotFoundException("The farm file does not exist.", path);
                    DateTime time = File.GetLastWriteTimeUtc(path);
                    if (document == null || path != loadedPath || time != loadedTime)
                    {
                        document = XDocument.Load(path);
                        loadedPath = path;
                        loadedTime = time;
                    }
                    return document.Root;
                }
            }
        }

        public static void Save()
        {
            lock (typeof(FarmStore))
            {
                document.Save(loadedPath);
                loadedTime = File.GetLastWriteTimeUtc(loadedPath);
            }
        }

        // The site collection whose URL is the longest prefix of the given URL.
        public static XElement FindSite(string url)
        {
            XElement site = Root.Descendants("Site")
                .Where(s => IsUnder(url, (string)s.Attribute("Url")))
                .OrderByDescending(s => ((string)s.Attribute("Url")).Length).FirstOrDefault();
            if (site == null)
                throw new FileNotFoundException("The site " + url + " could not be found in the farm.");
            return site;
        }

        public static bool IsUnder(string url, string baseUrl)
        {
            string a = url.TrimEnd('/') + "/", b = baseUrl.TrimEnd('/') + "/";
            return a.StartsWith(b, StringComparison.OrdinalIgnoreCase);
        }

        // A plug-in type by its full or short name, from the loaded assemblies or those in the output
        // folder.
        public static Type FindType(string name)
        {
            foreach (object source in AppDomain.CurrentDomain.GetAssemblies().Concat<object>(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                .Concat(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.exe")))
            {
                Type[] types;
                try
                {
                    types = (source as Assembly ?? Assembly.LoadFrom((string)source)).GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                catch (Exception)
                {
                    continue;
                }
                Type type = types.FirstOrDefault(t => t.FullName == name || t.Name == name);
                if (type != null)
                    return type;
            }
            throw new TypeLoadException("Type not found: " + name);
        }

        public static string Get(this XElement element, string name, string defaultValue = null)
        {
            return (string)element.Attribute(name) ?? defaultValue;
        }

        public static Guid Id(this XElement element)
        {
            return new Guid(element.Get("Id"));
        }
    }
}
