namespace ObbeNor.SP2010.Search.SOAPConsumer.SearchServiceReference {
    using System.Web.Services;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30128.1")]
    public delegate void StatusCompletedEventHandler(object sender, StatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30128.1")]
    public delegate void RegistrationCompletedEventHandler(object sender, RegistrationCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30128.1")]
    public delegate void QueryCompletedEventHandler(object sender, QueryCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30128.1")]
    public delegate void QueryExCompletedEventHandler(object sender, QueryExCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30128.1")]
    public delegate void GetPortalSearchInfoCompletedEventHandler(object sender, GetPortalSearchInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30128.1")]
    public delegate void GetSearchMetadataCompletedEventHandler(object sender, GetSearchMetadataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30128.1")]
    public delegate void GetQuerySuggestionsCompletedEventHandler(object sender, GetQuerySuggestionsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30128.1")]
    public delegate void RecordClickCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
