namespace ObbeNor.SP2010.ExternalCRMService
{
    using System;
    
    /// <summary>
    /// Offer class
    /// </summary>
    [Serializable]
    public class Offer
    {
        /// <summary>
        /// SharePoint code unique to offer
        /// </summary>
        public string SharePointCode { get; set; }
        /// <summary>
        /// Euro amount offered
        /// </summary>
        public decimal EuroAmount { get; set; }
    }
}
