using System;

namespace ObbeNor.SP2010.FormsApprovalWorkflow.OffersApprovalWorkflow
{
    /// <summary>
    /// Data of the workflow association form: the default offer manager and the amount from which
    /// an offer needs approval.
    /// </summary>
    [Serializable]
    public class AssociationDataConfiguration
    {
        public string OfferManager { get; set; }

        public decimal OfferEuroAmountLimit { get; set; }
    }

    /// <summary>
    /// Data of the workflow initiation form: an offer manager for this run and the request notes.
    /// </summary>
    [Serializable]
    public class InitiationDataConfiguration
    {
        public string OfferManager { get; set; }

        public string ApprovalRequestNotes { get; set; }
    }
}
