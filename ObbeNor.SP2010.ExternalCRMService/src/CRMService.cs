using System;
using System.Workflow.Activities;
using Microsoft.SharePoint.Workflow;
using System.Threading;
using System.Workflow.Runtime;
using Microsoft.SharePoint;

namespace ObbeNor.SP2010.ExternalCRMService
{
    /// <summary>
    /// CRMService implementation
    /// </summary>
    public class CRMService : SPWorkflowExternalDataExchangeService, ICRMService
    {
        /// <summary>
        /// Creates Offer and sends to CRM which responds with CRM code
        /// </summary>
        /// <param name="item">Offer</param>
        public void SubmitOffer(Offer item)
        {
            // Returns at once so the workflow can persist and wait; the reply arrives later on a
            // pool thread.
            ThreadPool.QueueUserWorkItem(state =>
            {
                // The state is always a WorkflowContextState here, so the null check only guards a
                // changed caller.
                WorkflowContextState wfContextState = state as WorkflowContextState;
                if (wfContextState != null)
                {
                    // One Random serves both the delay and the code; the delay is 1 to 59 seconds,
                    // the code 1 to 999.
                    Random r = new Random();
                    // simulacija cekanja na response iz CRM-a
                    Thread.Sleep(TimeSpan.FromSeconds(r.Next(1, 60)));
                    // dolazi response i zove event nakon 
                    SPWorkflowExternalDataExchangeService.RaiseEvent(wfContextState.Web, wfContextState.InstanceId, typeof(ICRMService), "CRMCodeAvailable", new object[] { string.Format("CRM_CODE_{0:0000}", r.Next(1, 1000)) });
                }
            }, new WorkflowContextState 
            { 
                Web = CurrentWorkflow.ParentWeb, InstanceId = 
                WorkflowEnvironment.WorkflowInstanceId });
        }
        /// <summary>
        /// Event raised when CRM code is available to workflow
        /// </summary>
        public event EventHandler<CRMCodeEventArgs> CRMCodeAvailable;
        /// <summary>
        /// Called to forward the event to workflow
        /// </summary>
        /// <param name="eventType">Event type</param>
        /// <param name="eventName">Event name</param>
        /// <param name="eventData">Event data</param>
        /// <param name="workflow">Workflow to which the event has to be passed</param>
        /// <param name="identity">Identity</param>
        /// <param name="workHandler">Workflow work handle</param>
        /// <param name="workItem">Work item</param>
        public override void CallEventHandler(Type eventType, string eventName, 
            object[] eventData, SPWorkflow workflow, string identity, 
            IPendingWork workHandler, object workItem)
        {
            // Only the first event value is read; it holds the formatted code, e.g. 7 gives
            // "CRM_CODE_0007".
            CRMCodeEventArgs args = new CRMCodeEventArgs(workflow.InstanceId)
            {
                WorkHandler = workHandler,
                WorkItem = workItem,
                Identity = identity,
                CRMCode = eventData[0].ToString()
            };
            // Forwards to subscribers with the pending work and identity the runtime needs to
            // deliver the event.
            OnOfferApprovalOutcomeAvailable(args);
        }
        protected virtual void OnOfferApprovalOutcomeAvailable(
            CRMCodeEventArgs args)
        {
            if (CRMCodeAvailable != null)
            {
                // Sender is null because the workflow matches the event by the instance id in
                // args, not by sender.
                CRMCodeAvailable(null, args);
            }
        }
        /// <summary>
        /// Placeholder method. Future usage
        /// </summary>
        /// <param name="subscription">none</param>
        public override void CreateSubscription(MessageEventSubscription subscription)
        {
        }
        /// <summary>
        /// Placeholder method. Future usage
        /// </summary>
        /// <param name="subscriptionId">none</param>
        public override void DeleteSubscription(Guid subscriptionId)
        {
        }
    }
}
