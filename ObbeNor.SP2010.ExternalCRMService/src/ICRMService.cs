namespace ObbeNor.SP2010.ExternalCRMService
{
    using System;
    using Microsoft.SharePoint.Workflow;
    using System.Workflow.Activities;
    using Microsoft.SharePoint;

    /// <summary>
    /// Service marshalling workflow calls to external service
    /// </summary>
    [ExternalDataExchange]
    public interface ICRMService
    {
        /// <summary>
        /// Runs without waiting for a result; the code comes back only through CRMCodeAvailable.
        /// </summary>
        void SubmitOffer(Offer item);
        /// <summary>
        /// The event name must stay equal to the string passed to RaiseEvent.
        /// </summary>
        event EventHandler<CRMCodeEventArgs> CRMCodeAvailable;
    }
}
