using System;
using System.IO;
using System.Xml.Serialization;

namespace ObbeNor.SP2010.CRMOffersApproval
{
    /// <summary>
    /// Data of the workflow association form: the default offer manager and the amount from which
    /// an offer needs approval.
    /// </summary>
    [Serializable]
    public class CRMAssociationDataConfiguration
    {
        public string OfferManager { get; set; }

        public decimal OfferEuroAmountLimit { get; set; }
    }

    /// <summary>
    /// Data of the workflow initiation form: an offer manager for this run and the request notes.
    /// </summary>
    [Serializable]
    public class CRMInitiationDataConfiguration
    {
        public string OfferManager { get; set; }

        public string ApprovalRequestNotes { get; set; }
    }

    /// <summary>
    /// Turns the association and initiation data into the XML text that the forms store, and back.
    /// </summary>
    public static class WorkflowUtility
    {
        public static string SerializeData<T>(T data)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, data);
                return writer.ToString();
            }
        }

        public static T DeserializeData<T>(string data)
        {
            using (var reader = new StringReader(data))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }

    /// <summary>
    /// Ids of the CRM offer and approval task fields.
    /// </summary>
    public static class FieldsIds
    {
        public static readonly Guid ObbeNorCRMOfferEuroAmount_Id = new Guid("{0b7c3e5a-1f42-4d8a-9c61-3e2f7a9b5d01}");
        public static readonly Guid ObbeNorCRMOfferCode_Id = new Guid("{0b7c3e5a-1f42-4d8a-9c61-3e2f7a9b5d02}");
        public static readonly Guid ObbeNorCRMExternalCode_Id = new Guid("{0b7c3e5a-1f42-4d8a-9c61-3e2f7a9b5d03}");
        public static readonly Guid ObbeNorCRMApprovalTaskOutcome_Id = new Guid("{0b7c3e5a-1f42-4d8a-9c61-3e2f7a9b5d04}");
        public static readonly Guid ObbeNorCRMApprovalTaskStatus_Id = new Guid("{0b7c3e5a-1f42-4d8a-9c61-3e2f7a9b5d05}");
        public static readonly Guid ObbeNorCRMApprovalTaskNotes_Id = new Guid("{0b7c3e5a-1f42-4d8a-9c61-3e2f7a9b5d06}");
    }
}
