// Stand-in for SharePoint's workflow host (Microsoft.SharePoint.Workflow): starts workflows on
// the Workflow Foundation 3 runtime, keeps their instances (Web/Workflow), tasks (the web's
// "Tasks" list) and history (its "Workflow History" list) in the farm file, hands item and task
// changes to the waiting workflows and calls the workflow event receivers registered on the list
// (List/WorkflowEventReceiver/@Type).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Workflow.Activities;
using System.Workflow.Runtime;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint.Workflow
{
    /// <summary>
    /// Runs workflows on one static Workflow Foundation runtime and mirrors them in the farm file.
    /// Start writes a Running Workflow element under the web and records the activation properties
    /// in a shared dictionary keyed by instance id. It then calls the item list's workflow event
    /// receivers, raises OnWorkflowActivated and only then starts the instance. The runtime's
    /// completion handler removes that entry, writes Completed or Faulted and calls the receivers
    /// again. Task edits through AlterTask and item changes reach running workflows as
    /// OnTaskChanged and OnItemChanged events, served by the services that AddServices creates from
    /// the built web.config.
    /// </summary>
    public class SPWorkflowActivationProperties
    {
        public SPWeb Web { get; internal set; }

        public SPListItem Item { get; internal set; }

        public string AssociationData { get; internal set; }

        public string InitiationData { get; internal set; }

        public SPUser OriginatorUser { get; internal set; }

        public SPWorkflow Workflow { get; internal set; }
    }

    public class SPWorkflowTaskProperties
    {
        public SPWorkflowTaskProperties()
        {
            ExtendedProperties = new Hashtable();
        }

        public string AssignedTo { get; set; }

        public string Description { get; set; }

        public DateTime DueDate { get; set; }

        public bool SendEmailNotification { get; set; }

        public string Title { get; set; }

        public Hashtable ExtendedProperties { get; private set; }
    }

    public enum SPWorkflowHistoryEventType
    {
        None,
        WorkflowStarted,
        WorkflowCompleted,
        WorkflowCancelled,
        WorkflowDeleted,
        TaskCreated,
        TaskCompleted,
        TaskModified,
        TaskRolledBack,
        TaskDeleted,
        WorkflowError,
        WorkflowComment
    }

    // A workflow instance: Web/Workflow with InstanceId, Type, ListId, ItemId, State.
    public class SPWorkflow
    {
        internal readonly XElement Element;

        internal SPWorkflow(SPWeb web, XElement element)
        {
            ParentWeb = web;
            Element = element;
        }

        public Guid InstanceId { get { return new Guid(Element.Get("InstanceId")); } }

        public Guid AssociationId { get { return new Guid(Element.Get("AssociationId", Guid.Empty.ToString())); } }

        public SPWorkflowState InternalState
        {
            // Any State other than Running, including the Faulted state that a failed workflow
            // gets, reads as Completed here; SharePoint's SPWorkflowState also has values such as
            // Faulting and Cancelled, which this stub never reports.
            get { return Element.Get("State") == "Running" ? SPWorkflowState.Running : SPWorkflowState.Completed; }
        }

        public SPWeb ParentWeb { get; private set; }
    }

    [Flags]
    public enum SPWorkflowState
    {
        None = 0,
        Running = 2,
        Completed = 4
    }

    public enum SPWorkflowAssignedToFilter
    {
        None
    }

    public class SPWorkflowFilter
    {
        public SPWorkflowFilter(SPWorkflowState inclusiveFilterStates, SPWorkflowState exclusiveFilterStates, SPWorkflowAssignedToFilter assignedTo)
        {
            // The exclusive states and the assigned-to filter are dropped here, unlike SharePoint,
            // which keeps them in the filter's properties.
            InclusiveFilterStates = inclusiveFilterStates;
        }

        public SPWorkflowState InclusiveFilterStates { get; private set; }
    }

    public class SPWorkflowCollection : List<SPWorkflow>
    {
        internal SPWorkflowCollection(IEnumerable<SPWorkflow> workflows) : base(workflows)
        {
        }
    }

    public class SPWorkflowTaskCollection : List<SPWorkflowTask>
    {
        internal SPWorkflowTaskCollection(IEnumerable<SPWorkflowTask> tasks) : base(tasks)
        {
        }
    }

    // A workflow association of a list: List/WorkflowAssociation with Id, Name, Type, AssociationData.
    public class SPWorkflowAssociation
    {
        internal readonly XElement Element;

        internal SPWorkflowAssociation(XElement element)
        {
            Element = element;
        }

        public Guid Id { get { return Element.Id(); } }

        public string Name { get { return Element.Get("Name"); } }
    }

    // A task of the workflow's Tasks list.
    public class SPWorkflowTask : SPListItem
    {
        internal SPWorkflowTask(SPListItem item) : base(item.ParentList, item.Element)
        {
        }

        // Writes the fields given by id or internal name and hands the change to the task's
        // workflow; synchronous, it returns when the workflow has taken it.
        public static bool AlterTask(SPListItem task, Hashtable htData, bool fSynchronous)
        {
            SPWorkflowTaskProperties before = SPWorkflowManager.TaskProperties(task);
            foreach (DictionaryEntry value in htData)
            {
                if (value.Key is Guid)
                    task[(Guid)value.Key] = value.Value;
                else
                    task[(string)value.Key] = value.Value;
            }
            FarmStore.Save();
            var instanceId = new Guid(task.Element.Get("WorkflowInstanceID"));
            SPWorkflowManager.RaiseTaskChanged(instanceId, new Guid(task.Element.Get("TaskId")), before, SPWorkflowManager.TaskProperties(task));
            if (fSynchronous)
                SPWorkflowManager.Wait(instanceId);
            return true;
        }
    }

    // The base of the workflow services that SharePoint creates from the web.config's
    // SharePoint/WorkflowServices; RaiseEvent hands event data to the service, which raises its
    // event for the workflow.
    public abstract class SPWorkflowExternalDataExchangeService
    {
        public SPWorkflow CurrentWorkflow
        {
            get { return SPWorkflowManager.Current.Workflow; }
        }

        public static void RaiseEvent(SPWeb web, Guid instanceId, Type serviceType, string eventName, object[] eventData)
        {
            var service = (SPWorkflowExternalDataExchangeService)SPWorkflowManager.Service(serviceType);
            XElement workflow = web.Element.Elements("Workflow").First(w => w.Get("InstanceId") == instanceId.ToString());
            service.CallEventHandler(serviceType, eventName, eventData, new SPWorkflow(web, workflow), web.CurrentUser.LoginName, null, null);
        }

        public abstract void CallEventHandler(Type eventType, string eventName, object[] eventData, SPWorkflow workflow, string identity, IPendingWork workHandler, object workItem);

        public abstract void CreateSubscription(MessageEventSubscription subscription);

        public abstract void DeleteSubscription(Guid subscriptionId);
    }

    public class SPWorkflowEventProperties
    {
        public SPWorkflowActivationProperties ActivationProperties { get; internal set; }
    }

    public class SPWorkflowEventReceiver
    {
        public virtual void WorkflowStarting(SPWorkflowEventProperties properties)
        {
        }

        public virtual void WorkflowStarted(SPWorkflowEventProperties properties)
        {
        }

        public virtual void WorkflowCompleted(SPWorkflowEventProperties properties)
        {
        }
    }

    // The events that SharePoint hands to its workflows.
    [ExternalDataExchange]
    public interface ISharePointService
    {
        event EventHandler<SPActivationEventArgs> OnWorkflowActivated;
    }

    [ExternalDataExchange]
    public interface ITaskService
    {
        event EventHandler<SPTaskServiceEventArgs> OnTaskChanged;
    }

    [ExternalDataExchange]
    public interface IListItemService
    {
        event EventHandler<SPItemEventArgs> OnItemChanged;
    }

    [Serializable]
    public class SPActivationEventArgs : ExternalDataEventArgs
    {
        internal SPActivationEventArgs(Guid instanceId, SPWorkflowActivationProperties properties) : base(instanceId)
        {
            Properties = properties;
        }

        public SPWorkflowActivationProperties Properties { get; private set; }
    }

    [Serializable]
    public class SPTaskServiceEventArgs : ExternalDataEventArgs
    {
        internal SPTaskServiceEventArgs(Guid instanceId, Guid taskId, SPWorkflowTaskProperties before, SPWorkflowTaskProperties after, string executor) : base(instanceId)
        {
            TaskId = taskId;
            BeforeProperties = before;
            AfterProperties = after;
            Executor = executor;
        }

        public Guid TaskId { get; private set; }

        public SPWorkflowTaskProperties BeforeProperties { get; private set; }

        public SPWorkflowTaskProperties AfterProperties { get; private set; }

        public string Executor { get; private set; }
    }

    [Serializable]
    public class SPItemEventArgs : ExternalDataEventArgs
    {
        internal SPItemEventArgs(Guid instanceId, Hashtable before, Hashtable after) : base(instanceId)
        {
            BeforeProperties = before;
            AfterProperties = after;
        }

        public Hashtable BeforeProperties { get; private set; }

        public Hashtable AfterProperties { get; private set; }
    }

    public class SPWorkflowManager
    {
        internal SPWorkflowManager()
        {
        }

        public SPWorkflowCollection GetItemActiveWorkflows(SPListItem item)
        {
            return new SPWorkflowCollection(item.Workflows.Where(w => w.InternalState == SPWorkflowState.Running));
        }

        // The tasks of a workflow on the item; Running keeps the tasks not yet completed.
        public SPWorkflowTaskCollection GetWorkflowTasks(SPListItem item, Guid workflowInstanceId, SPWorkflowFilter filter)
        {
            SPList tasks = item.ParentList.ParentWeb.Lists["Tasks"];
            return new SPWorkflowTaskCollection(tasks.Items.Cast<SPListItem>()
                .Where(t => t.Element.Get("WorkflowInstanceID") == workflowInstanceId.ToString())
                .Where(t => filter.InclusiveFilterStates != SPWorkflowState.Running || t.Element.Get("Status") != "Completed")
                .Select(t => new SPWorkflowTask(t)));
        }

        public SPWorkflow StartWorkflow(object context, SPWorkflowAssociation association, string eventData)
        {
            return Start(FarmStore.FindType(association.Element.Get("Type")), context, association.Element.Get("AssociationData"), eventData, association.Id);
        }

        static readonly WorkflowRuntime runtime = CreateRuntime();
        static readonly Dictionary<Guid, SPWorkflowActivationProperties> running = new Dictionary<Guid, SPWorkflowActivationProperties>();

        static WorkflowRuntime CreateRuntime()
        {
            var workflowRuntime = new WorkflowRuntime();
            workflowRuntime.WorkflowCompleted += (sender, e) => Completed(e.WorkflowInstance);
            return workflowRuntime;
        }

        // The activation properties of the workflow running on this thread.
        internal static SPWorkflowActivationProperties Current
        {
            get { lock (running) return running[WorkflowEnvironment.WorkflowInstanceId]; }
        }

        // Starts a workflow of the given type on a list item or, for a site workflow, on a web.
        internal static SPWorkflow Start(Type workflowType, object context, string associationData, string initiationData, Guid associationId)
        {
            var item = context as SPListItem;
            SPWeb web = item != null ? item.ParentList.ParentWeb : (SPWeb)context;
            AddServices(web.Site.WebApplication);
            Guid instanceId = Guid.NewGuid();
            var element = new XElement("Workflow", new XAttribute("InstanceId", instanceId), new XAttribute("AssociationId", associationId), new XAttribute("Type", workflowType.FullName),
                new XAttribute("State", "Running"), new XAttribute("Originator", web.CurrentUser.LoginName));
            if (item != null)
            {
                element.SetAttributeValue("ListId", item.ParentList.ID);
                element.SetAttributeValue("ItemId", item.ID);
            }
            web.Element.Add(element);
            FarmStore.Save();
            var properties = new SPWorkflowActivationProperties
            {
                Web = web,
                Item = item,
                AssociationData = associationData,
                InitiationData = initiationData,
                OriginatorUser = web.CurrentUser,
                Workflow = new SPWorkflow(web, element)
            };
            lock (running)
                running[instanceId] = properties;
            Receivers(properties, r => r.WorkflowStarting);
            WorkflowInstance instance = runtime.CreateWorkflow(workflowType, instanceId);
            runtime.RaiseEvent(typeof(ISharePointService), "OnWorkflowActivated", new SPActivationEventArgs(instanceId, properties));
            Receivers(properties, r => r.WorkflowStarted);
            instance.Start();
            return properties.Workflow;
        }

        // Creates the workflow services that the web application's web.config lists, once each,
        // and drops those it no longer lists.
        static void AddServices(SPWebApplication webApplication)
        {
            XElement services = SPWebService.WebConfig(webApplication).Root.Element("SharePoint").Element("WorkflowServices");
            List<Type> types = services.Elements("WorkflowService").Select(s => FarmStore.FindType(s.Get("Class"))).ToList();
            lock (runtime)
            {
                foreach (object service in runtime.GetAllServices(typeof(SPWorkflowExternalDataExchangeService)).Where(s => !types.Contains(s.GetType())))
                    runtime.RemoveService(service);
                foreach (Type type in types.Where(t => runtime.GetService(t) == null))
                    runtime.AddService(Activator.CreateInstance(type));
            }
        }

        internal static object Service(Type serviceType)
        {
            return runtime.GetService(serviceType);
        }

        internal static SPWorkflowTaskProperties TaskProperties(SPListItem task)
        {
            var properties = new SPWorkflowTaskProperties { Title = task.Title, AssignedTo = task.Element.Get("AssignedTo"), Description = task.Element.Get("Body") };
            foreach (XElement field in task.ParentList.Element.Elements("Field"))
                properties.ExtendedProperties[field.Id()] = task.Element.Get(field.Get("Name"));
            return properties;
        }

        internal static void RaiseTaskChanged(Guid instanceId, Guid taskId, SPWorkflowTaskProperties before, SPWorkflowTaskProperties after)
        {
            runtime.RaiseEvent(typeof(ITaskService), "OnTaskChanged", new SPTaskServiceEventArgs(instanceId, taskId, before, after, FarmStore.Root.Get("CurrentUser")));
        }

        internal static void Wait(Guid instanceId)
        {
            runtime.GetWorkflow(instanceId).WaitForIdleOrEnd(TimeSpan.FromMinutes(5), false);
        }

        static void Completed(WorkflowInstance instance)
        {
            SPWorkflowActivationProperties properties;
            lock (running)
            {
                properties = running[instance.InstanceId];
                running.Remove(instance.InstanceId);
            }
            properties.Workflow.Element.SetAttributeValue("State", instance.Fault == null ? "Completed" : "Faulted");
            if (instance.Fault != null)
                properties.Workflow.Element.SetAttributeValue("Error", instance.Fault.Message);
            FarmStore.Save();
            Receivers(properties, r => r.WorkflowCompleted);
        }

        static void Receivers(SPWorkflowActivationProperties properties, Func<SPWorkflowEventReceiver, Action<SPWorkflowEventProperties>> handler)
        {
            if (properties.Item == null)
                return;
            foreach (XElement receiver in properties.Item.ParentList.Element.Elements("WorkflowEventReceiver"))
                handler((SPWorkflowEventReceiver)Activator.CreateInstance(FarmStore.FindType(receiver.Get("Type"))))(new SPWorkflowEventProperties { ActivationProperties = properties });
        }

        // Hands an item's change to the workflows running on it.
        internal static void ItemChanged(SPListItem item)
        {
            var after = new Hashtable();
            foreach (XAttribute value in item.Element.Attributes())
                after[value.Name.LocalName] = value.Value;
            foreach (Guid instanceId in Running(p => p.Item != null && p.Item.ParentList.ID == item.ParentList.ID && p.Item.ID == item.ID))
                runtime.RaiseEvent(typeof(IListItemService), "OnItemChanged", new SPItemEventArgs(instanceId, null, after));
        }

        static List<Guid> Running(Func<SPWorkflowActivationProperties, bool> filter)
        {
            lock (running)
                return running.Where(r => filter(r.Value)).Select(r => r.Key).ToList();
        }

        internal static SPList EnsureList(SPWeb web, string title, SPListTemplateType template)
        {
            try
            {
                return web.Lists[title];
            }
            catch (ArgumentException)
            {
                return web.Lists[web.Lists.Add(title, "", template)];
            }
        }

        internal static SPListItem FindTask(SPWeb web, Guid taskId)
        {
            return web.Lists["Tasks"].Items.Cast<SPListItem>().First(t => (string)t.Element.Attribute("TaskId") == taskId.ToString());
        }

        // Waits until every workflow of this process is idle or, with untilEnd, has ended.
        internal static bool WaitAll(TimeSpan timeout, bool untilEnd)
        {
            return runtime.Instances.All(i => i.WaitForIdleOrEnd(timeout, untilEnd));
        }
    }
}

namespace Microsoft.SharePoint
{
    public static class SPFieldModStat
    {
        static readonly string[] texts = { "Approved", "Rejected", "Pending", "Draft", "Scheduled" };

        public static string TextFieldValueFromValue(object value)
        {
            return texts[Convert.ToInt32(value)];
        }
    }
}
