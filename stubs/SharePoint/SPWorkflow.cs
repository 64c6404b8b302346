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
using Microsoft.SharePoint.WorkflowActions;

namespace Microsoft.SharePoint.Workflow
{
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

        public SPWeb ParentWeb { get; private set; }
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
        internal static SPWorkflow Start(Type workflowType, object context, string associationData, string initiationData)
        {
            var item = context as SPListItem;
            SPWeb web = item != null ? item.ParentList.ParentWeb : (SPWeb)context;
            Guid instanceId = Guid.NewGuid();
            var element = new XElement("Workflow", new XAttribute("InstanceId", instanceId), new XAttribute("Type", workflowType.FullName),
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
