// Stand-in for the SharePoint host: a console that does SharePoint's part for the plug-ins,
// one verb a kind of plug-in, generic by type name. Verbs run left to right in one process:
//   feature activate|deactivate <receiver type> <url> [site|web|webapp]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.SharePoint;

namespace SharePointHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var queue = new Queue<string>(args);
            while (queue.Count > 0)
            {
                string verb = queue.Dequeue();
                switch (verb)
                {
                    case "feature":
                        Feature(queue.Dequeue(), queue.Dequeue(), queue.Dequeue(), NextOptional(queue, "site"));
                        break;
                    default:
                        Console.Error.WriteLine("Unknown verb: " + verb);
                        return 2;
                }
            }
            return 0;
        }

        // The next argument when it is not a verb, else the default.
        static string NextOptional(Queue<string> queue, string defaultValue)
        {
            return queue.Count > 0 && !Verbs.Contains(queue.Peek()) ? queue.Dequeue() : defaultValue;
        }

        static readonly string[] Verbs = { "feature" };

        static void Feature(string action, string typeName, string url, string scope)
        {
            var receiver = (SPFeatureReceiver)Activator.CreateInstance(FindType(typeName));
            using (SPSite site = new SPSite(url))
            {
                object parent = site;
                if (scope == "web")
                    parent = site.OpenWeb();
                else if (scope == "webapp")
                    parent = site.WebApplication;
                var properties = new SPFeatureReceiverProperties { Feature = new SPFeature(parent, null) };
                if (action == "activate")
                    receiver.FeatureActivated(properties);
                else
                    receiver.FeatureDeactivating(properties);
            }
            Console.WriteLine("Feature {0}d: {1} on {2}", action, typeName, url);
        }

        // A plug-in type by its full or short name, from the assemblies in the output folder.
        public static Type FindType(string name)
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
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
    }
}
