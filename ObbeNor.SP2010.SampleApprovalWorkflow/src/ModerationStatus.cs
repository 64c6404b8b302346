namespace ObbeNor.SP2010.SampleApprovalWorkflow
{
    /// <summary>
    /// Helper enum to cover SP moderation statuses
    /// https://msdn.microsoft.com/en-us/library/microsoft.sharepoint.splistitem.moderationstatus.aspx
    /// </summary>
    public enum ModerationStatus { Approved, Rejected, Pending, Draft, Scheduled }
}
