/*
 * Sends the user who started a workflow an email at three points in the workflow's life: starting,
 * started and completed. Each handler writes this receiver instance's hash code to the trace
 * listeners, then builds a plain subject and a body naming the item's title.
 */
using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using System.Diagnostics;

namespace ObbeNor.SP2010.WFReceiver
{
    public class ObbeNorOffersWFReceiver : SPWorkflowEventReceiver
    {
        public override void WorkflowStarting(SPWorkflowEventProperties properties)
        {
            // Writing the hash code lets trace output show which receiver instance handled each
            // event.
            Trace.WriteLine(this.GetHashCode());

            // When activation properties are absent, no email is sent and the handler only traces.
            if (properties.ActivationProperties != null)
            {
                // The two false flags and the final false pass the body without HTML wrapping,
                // encoding or footer; the returned success flag is not checked.
                SPUtility.SendEmail(properties.ActivationProperties.Web, false, false,
                    properties.ActivationProperties.OriginatorUser.Email,
                    "Workflow Starting",
                    String.Format("Is starting a workflow on item {0}.", properties.ActivationProperties.Item.Title),
                    false);
            }
        }

        public override void WorkflowStarted(SPWorkflowEventProperties properties)
        {
            Trace.WriteLine(this.GetHashCode());

            if (properties.ActivationProperties != null)
            {
                SPUtility.SendEmail(properties.ActivationProperties.Web, false, false,
                    properties.ActivationProperties.OriginatorUser.Email,
                    "Workflow Started",
                    String.Format("Has been started a workflow on item {0}.", properties.ActivationProperties.Item.Title),
                    false);
            }
        }

        public override void WorkflowCompleted(SPWorkflowEventProperties properties)
        {
            Trace.WriteLine(this.GetHashCode());

            if (properties.ActivationProperties != null)
            {
                SPUtility.SendEmail(properties.ActivationProperties.Web, false, false,
                    properties.ActivationProperties.OriginatorUser.Email,
                    "Workflow Completed",
                    String.Format("Has been completed a workflow on item {0}.", properties.ActivationProperties.Item.Title),
                    false);
            }
        }
    }
}
