using System;

namespace ObbeNor.SP2010.SampleApprovalWorkflow
{
    /// <summary>
    /// Holds constants of GUIDs of relevant fields
    /// </summary>
    public static class FieldsIds
    {
        /// <summary>
        /// Id of the built-in moderation status field that the workflow reads.
        /// </summary>
        public static Guid ModerationStatusFieldId = new Guid("{fdc3b2ed-5bf2-4835-a4bc-b885f3396a61}");
    }
}
