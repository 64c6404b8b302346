// Stand-in for the SharePoint host: a console that does SharePoint's part for the plug-ins,
// one verb a kind of plug-in, generic by type name. Verbs run left to right in one process:
//   feature activate|deactivate <receiver type> <url> [site|web|webapp]
//   start <workflow type> <web url> [<list title> <item id>] [association=<text|@file>] [initiation=<text|@file>]
//   item <web url> <list title> <item id> <field>=<value>...   (saves the item as a user would)
//   task <web url> <task item id> <field>=<value>...   (edits the task as its form would)
//   run <program file> [<argument>...]   (a console program of the project, in this process)
//   action <activity type> <web url> <property>=<value>...   (a SharePoint Designer action)
//   condition <class>.<method> <web url> <argument>...   (a SharePoint Designer condition)
//   upload <site url> <package file> [<assembly file>...]   (a sandboxed solution, validated)
//   service <host factory type> <service application name>   (serves it over WCF, as IIS does, until ended)
//   docid assign <web url> <list title> <item id> | find <site url> <document id> | sample <site url>
//       (with the site's document id provider, Site/@DocumentIdProvider)
//   wait [<seconds>]   (until the running workflows are idle; with seconds, until they end)
//   history <web url>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Reflection;
using System.ServiceModel.Activation;
using System.Threading;
using System.Xml.Linq;
using System.Workflow.Runtime;
using Microsoft.Office.DocumentManagement;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.UserCode;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.WorkflowActions;

namespace SharePointHost
{
    public static class Program
    {
        static readonly string[] Verbs = { "feature", "start", "item", "task", "run", "action", "condition", "upload", "service", "docid", "wait", "history" };

        public static int Main(string[] args)
        {
            int i = 0;
            while (i < args.Length)
            {
                string verb = args[i++];
                var arguments = new List<string>();
                while (i < args.Length && !Verbs.Contains(args[i]))
                    arguments.Add(args[i++]);
                switch (verb)
                {
                    case "feature":
                        Feature(arguments[0], arguments[1], arguments[2], arguments.Count > 3 ? arguments[3] : "site");
                        break;
                    case "start":
                        Start(arguments);
                        break;
                    case "item":
                        Item(arguments);
                        break;
                    case "task":
                        Task(arguments);
                        break;
                    case "run":
                        AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, arguments[0]), arguments.Skip(1).ToArray());
                        break;
                    case "action":
                        Action(arguments);
                        break;
                    case "condition":
                        Condition(arguments);
                        break;
                    case "upload":
                        Upload(arguments);
                        break;
                    case "service":
                        Service(arguments[0], arguments[1]);
                        break;
                    case "docid":
                        DocumentId(arguments);
                        break;
                    case "wait":
                        Wait(arguments);
                        break;
                    case "history":
                        History(arguments[0]);
                        break;
                    default:
                        Console.Error.WriteLine("Unknown verb: " + verb);
                        return 2;
                }
            }
            return 0;
        }

        static void Feature(string action, string typeName, string url, string scope)
        {
            var receiver = (SPFeatureReceiver)Activator.CreateInstance(FarmStore.FindType(typeName));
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

        // The name=value arguments, with @file values read from the file.
        static Dictionary<string, string> Options(IEnumerable<string> arguments)
        {
            return arguments.Where(a => a.Contains("=")).ToDictionary(a => a.Substring(0, a.IndexOf('=')), a =>
            {
                string value = a.Substring(a.IndexOf('=') + 1);
                return value.StartsWith("@") ? File.ReadAllText(value.Substring(1)) : value;
            });
        }

        static void Start(List<string> arguments)
        {
            Type type = FarmStore.FindType(arguments[0]);
            SPWeb web = new SPSite(arguments[1]).OpenWeb();
            List<string> positional = arguments.Where(a => !a.Contains("=")).ToList();
            Dictionary<string, string> options = Options(arguments);
            object context = web;
            if (positional.Count > 3)
                context = web.Lists[positional[2]].GetItemById(int.Parse(positional[3]));
            string association, initiation;
            options.TryGetValue("association", out association);
            options.TryGetValue("initiation", out initiation);
            SPWorkflow workflow = SPWorkflowManager.Start(type, context, association, initiation, Guid.Empty);
            Console.WriteLine("Started workflow {0} ({1})", workflow.InstanceId, type.Name);
        }

        static void Item(List<string> arguments)
        {
            SPListItem item = new SPSite(arguments[0]).OpenWeb().Lists[arguments[1]].GetItemById(int.Parse(arguments[2]));
            foreach (KeyValuePair<string, string> value in Options(arguments.Skip(3)))
                item[value.Key] = value.Value;
            item.Update();
            Console.WriteLine("Item {0} of {1} saved", item.ID, arguments[1]);
        }

        static void Task(List<string> arguments)
        {
            SPListItem task = new SPSite(arguments[0]).OpenWeb().Lists["Tasks"].GetItemById(int.Parse(arguments[1]));
            var data = new System.Collections.Hashtable();
            foreach (KeyValuePair<string, string> value in Options(arguments.Skip(2)))
                data[value.Key] = value.Value;
            SPWorkflowTask.AlterTask(task, data, true);
            Console.WriteLine("Task {0} saved", task.ID);
        }

        // Runs the action as a workflow of its own, with its properties and the workflow context.
        static void Action(List<string> arguments)
        {
            Type type = FarmStore.FindType(arguments[0]);
            var values = new Dictionary<string, object> { { "__Context", new WorkflowContext(new SPSite(arguments[1]).OpenWeb()) } };
            foreach (KeyValuePair<string, string> value in Options(arguments.Skip(2)))
                values[value.Key] = value.Value;
            WorkflowInstance instance = new WorkflowRuntime().CreateWorkflow(type, values);
            instance.Start();
            instance.WaitForIdleOrEnd(TimeSpan.FromMinutes(5), true);
            if (instance.Fault != null)
                throw instance.Fault;
            Console.WriteLine("Action {0} done", type.Name);
        }

        static void Condition(List<string> arguments)
        {
            int dot = arguments[0].LastIndexOf('.');
            MethodInfo method = FarmStore.FindType(arguments[0].Substring(0, dot)).GetMethod(arguments[0].Substring(dot + 1));
            ParameterInfo[] parameters = method.GetParameters();
            var values = new object[parameters.Length];
            values[0] = new WorkflowContext(new SPSite(arguments[1]).OpenWeb());
            for (int i = 1; i < parameters.Length; i++)
                values[i] = Convert.ChangeType(arguments[i + 1], parameters[i].ParameterType, CultureInfo.InvariantCulture);
            Console.WriteLine(method.Invoke(null, values));
        }

        // Runs the registered validators on the package; an accepted one joins the solution gallery.
        static void Upload(List<string> arguments)
        {
            SPSolutionValidationProperties result = SPUserCodeService.Local.SolutionValidators.Validate(arguments[1], arguments.Skip(2).ToArray());
            if (result.Valid)
                SPWorkflowManager.EnsureList(new SPSite(arguments[0]).RootWeb, "Solution Gallery", SPListTemplateType.SolutionCatalog).AddItem("Title", arguments[1]);
            Console.WriteLine(result.Valid ? "Accepted {0}" : "Refused {0}: {1} {2}", arguments[1], result.ValidationErrorMessage, result.ValidationErrorUrl);
        }

        static void Service(string factoryType, string name)
        {
            XElement element = FarmStore.Root.Descendants("ServiceApplication").First(a => a.Get("Name") == name);
            var application = SPPersistedObject.Create<SPIisWebServiceApplication>(element);
            var factory = (ServiceHostFactory)Activator.CreateInstance(FarmStore.FindType(factoryType));
            factory.CreateServiceHost(application.Id.ToString(), new[] { application.EndpointUri }).Open();
            Console.WriteLine("Serving {0} at {1}", name, application.EndpointUri);
            Thread.Sleep(Timeout.Infinite);
        }

        static void DocumentId(List<string> arguments)
        {
            var site = new SPSite(arguments[1]);
            var provider = (DocumentIdProvider)Activator.CreateInstance(FarmStore.FindType(site.Element.Get("DocumentIdProvider")));
            if (arguments[0] == "assign")
            {
                SPListItem item = site.OpenWeb().Lists[arguments[2]].GetItemById(int.Parse(arguments[3]));
                item["Document ID"] = provider.GenerateDocumentId(item);
                item.SystemUpdate();
                Console.WriteLine(item["Document ID"]);
            }
            else if (arguments[0] == "find")
                foreach (string url in provider.GetDocumentUrlsById(site, arguments[2]))
                    Console.WriteLine(url);
            else
                Console.WriteLine(provider.GetSampleDocumentIdText(site));
        }

        static void Wait(List<string> arguments)
        {
            bool untilEnd = arguments.Count > 0;
            TimeSpan timeout = untilEnd ? TimeSpan.FromSeconds(double.Parse(arguments[0])) : TimeSpan.FromMinutes(5);
            Console.WriteLine(SPWorkflowManager.WaitAll(timeout, untilEnd) ? "Workflows are " + (untilEnd ? "done" : "idle") : "Workflows still running");
        }

        static void History(string url)
        {
            foreach (SPListItem entry in new SPSite(url).OpenWeb().Lists["Workflow History"].Items)
                Console.WriteLine("{0} {1}: {2}", entry.Element.Get("Occurred"), entry.Element.Get("Event"), entry.Element.Get("Description"));
        }
    }
}
