/*
 * Carries the SPWeb and workflow instance id that SubmitOffer's thread-pool callback uses to raise
 * CRMCodeAvailable.
 */
namespace ObbeNor.SP2010.ExternalCRMService
{
    using System;
    using Microsoft.SharePoint;
    internal class WorkflowContextState
    {
        public SPWeb Web { get; set; }
        public Guid InstanceId { get; set; }
    }
}
