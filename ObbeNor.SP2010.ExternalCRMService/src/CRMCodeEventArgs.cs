namespace ObbeNor.SP2010.ExternalCRMService
{
    using System;
    using System.Workflow.Activities;

    /// <summary>
    /// Event arguments for ICRMService
    /// </summary>
    [Serializable]
    public class CRMCodeEventArgs : ExternalDataEventArgs
    {
        /// <summary>
        /// Allocates and initializes new instance of CRMCodeEventArgs
        /// </summary>
        /// <param name="instanceId">workflow instance id</param>
        public CRMCodeEventArgs(Guid instanceId) : base(instanceId) { }
        /// <summary>
        /// CRM code
        /// </summary>
        public string CRMCode { get; set; }
    }
}
