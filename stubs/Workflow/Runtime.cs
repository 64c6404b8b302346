// Stand-in for Workflow Foundation 3's System.Workflow.Runtime: a runtime with local services
// (the [ExternalDataExchange] services whose events it hands to the instances) that runs each
// instance on a thread of its own until it waits for an event, and goes on when the event comes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;

namespace System.Workflow.Runtime
{
    public class CorrelationToken
    {
        public string Name { get; set; }

        public string OwnerActivityName { get; set; }
    }

    // Handed on with event arguments; none of its members is called here.
    public interface IPendingWork
    {
    }

    public static class WorkflowEnvironment
    {
        [ThreadStatic]
        static Guid instanceId;

        public static Guid WorkflowInstanceId
        {
            get { return instanceId; }
            internal set { instanceId = value; }
        }
    }

    /// <summary>
    /// Workflow Foundation 3's WorkflowStatus has Created and Suspended but no Idle. This stub has
    /// Idle instead, and sets it while an instance waits in WaitForEvent.
    /// </summary>
    public enum WorkflowStatus
    {
        Running,
        Idle,
        Completed,
        Terminated
    }

    public class WorkflowRuntime
    {
        readonly List<object> services = new List<object>();
        readonly Dictionary<Guid, WorkflowInstance> instances = new Dictionary<Guid, WorkflowInstance>();

        public event EventHandler<WorkflowEventArgs> WorkflowCompleted;

        // Adds a service; the events of its [ExternalDataExchange] interfaces go to the instance
        // that their arguments name.
        public void AddService(object service)
        {
            services.Add(service);
            foreach (Type contract in service.GetType().GetInterfaces().Where(i => i.IsDefined(typeof(ExternalDataExchangeAttribute), false)))
                foreach (EventInfo e in contract.GetEvents())
                {
                    var sink = new EventSink { Runtime = this, Contract = contract, EventName = e.Name };
                    e.AddEventHandler(service, Delegate.CreateDelegate(e.EventHandlerType, sink, typeof(EventSink).GetMethod("Handle")));
                }
        }

        public void RemoveService(object service)
        {
            services.Remove(service);
        }

        public object GetService(Type serviceType)
        {
            return services.FirstOrDefault(serviceType.IsInstanceOfType);
        }

        public IList<object> GetAllServices(Type serviceType)
        {
            return services.Where(serviceType.IsInstanceOfType).ToList();
        }

        // A new instance whose root has the named properties set.
        public WorkflowInstance CreateWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues)
        {
            WorkflowInstance instance = CreateWorkflow(workflowType, Guid.NewGuid());
            foreach (KeyValuePair<string, object> value in namedArgumentValues)
                workflowType.GetProperty(value.Key).SetValue(instance.GetWorkflowDefinition(), value.Value, null);
            return instance;
        }

        public WorkflowInstance CreateWorkflow(Type workflowType, Guid instanceId)
        {
            var instance = new WorkflowInstance(this, (Activity)Activator.CreateInstance(workflowType), instanceId);
            lock (instances)
                instances[instanceId] = instance;
            return instance;
        }

        public WorkflowInstance GetWorkflow(Guid instanceId)
        {
            lock (instances)
            {
                WorkflowInstance instance;
                if (!instances.TryGetValue(instanceId, out instance))
                    throw new InvalidOperationException("Workflow instance " + instanceId + " is not running in this process.");
                return instance;
            }
        }

        public IList<WorkflowInstance> Instances
        {
            get { lock (instances) return instances.Values.ToList(); }
        }

        // Hands an event to the instance that its arguments name.
        public void RaiseEvent(Type contract, string eventName, ExternalDataEventArgs e)
        {
            GetWorkflow(e.InstanceId).Enqueue(contract, eventName, e);
        }

        internal void OnCompleted(WorkflowInstance instance)
        {
            if (WorkflowCompleted != null)
                WorkflowCompleted(this, new WorkflowEventArgs(instance));
        }

        class EventSink
        {
            public WorkflowRuntime Runtime;
            public Type Contract;
            public string EventName;

            public void Handle(object sender, ExternalDataEventArgs e)
            {
                Runtime.RaiseEvent(Contract, EventName, e);
            }
        }
    }

    public class WorkflowEventArgs : EventArgs
    {
        internal WorkflowEventArgs(WorkflowInstance instance)
        {
            WorkflowInstance = instance;
        }

        public WorkflowInstance WorkflowInstance { get; private set; }
    }

    public sealed class WorkflowInstance
    {
        readonly List<Tuple<Type, string, ExternalDataEventArgs>> queue = new List<Tuple<Type, string, ExternalDataEventArgs>>();
        readonly Activity root;
        WorkflowStatus status = WorkflowStatus.Running;

        internal WorkflowInstance(WorkflowRuntime runtime, Activity root, Guid instanceId)
        {
            WorkflowRuntime = runtime;
            this.root = root;
            InstanceId = instanceId;
        }

        public Guid InstanceId { get; private set; }

        public WorkflowRuntime WorkflowRuntime { get; private set; }

        public Activity GetWorkflowDefinition()
        {
            return root;
        }

        public Exception Fault { get; private set; }

        public void Start()
        {
            new Thread(Run) { IsBackground = true }.Start();
        }

        void Run()
        {
            WorkflowEnvironment.WorkflowInstanceId = InstanceId;
            try
            {
                root.Execute(new ActivityExecutionContext(this));
            }
            catch (Exception e)
            {
                Fault = e is TargetInvocationException ? e.InnerException : e;
            }
            // This stub raises WorkflowCompleted even when the instance ended with an exception.
            // Workflow Foundation 3 raises WorkflowTerminated for an instance ended by an
            // unhandled exception.
            WorkflowRuntime.OnCompleted(this);
            SetStatus(Fault == null ? WorkflowStatus.Completed : WorkflowStatus.Terminated);
        }

        void SetStatus(WorkflowStatus value)
        {
            lock (queue)
            {
                status = value;
                Monitor.PulseAll(queue);
            }
        }

        internal void Enqueue(Type contract, string eventName, ExternalDataEventArgs e)
        {
            lock (queue)
            {
                queue.Add(Tuple.Create(contract, eventName, e));
                if (status == WorkflowStatus.Idle)
                    status = WorkflowStatus.Running;
                Monitor.PulseAll(queue);
            }
        }

        // Idle until an event of that contract and name is queued for this instance.
        internal ExternalDataEventArgs WaitForEvent(Type contract, string eventName)
        {
            lock (queue)
            {
                while (true)
                {
                    var item = queue.FirstOrDefault(q => q.Item1 == contract && q.Item2 == eventName);
                    if (item != null)
                    {
                        queue.Remove(item);
                        status = WorkflowStatus.Running;
                        Monitor.PulseAll(queue);
                        return item.Item3;
                    }
                    status = WorkflowStatus.Idle;
                    Monitor.PulseAll(queue);
                    Monitor.Wait(queue);
                }
            }
        }

        // Waits until the instance is idle or has ended, or the timeout has passed.
        public bool WaitForIdleOrEnd(TimeSpan timeout, bool untilEnd)
        {
            DateTime end = DateTime.UtcNow + timeout;
            lock (queue)
            {
                while (status == WorkflowStatus.Running || (untilEnd && status == WorkflowStatus.Idle))
                {
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        return false;
                    Monitor.Wait(queue, left);
                }
                return true;
            }
        }
    }
}
