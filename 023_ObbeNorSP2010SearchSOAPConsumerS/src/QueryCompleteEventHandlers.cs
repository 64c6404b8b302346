using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ObbeNor.SP2010.Search.SOAPConsumer.SearchServiceReference
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetQuerySuggestionsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetQuerySuggestionsCompletedEventArgs(object[] results, Exception exception, Boolean cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public string[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    public delegate void GetQuerySuggestionsCompletedEventHandler(object sender, GetQuerySuggestionsCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    public delegate void RegistrationCompletedEventHandler(object sender, RegistrationCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    public delegate void QueryExCompletedEventHandler(object sender, QueryExCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    public delegate void RecordClickCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    public delegate void GetSearchMetadataCompletedEventHandler(object sender, GetSearchMetadataCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    public delegate void StatusCompletedEventHandler(object sender, StatusCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    public delegate void QueryCompletedEventHandler(object sender, QueryCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    public delegate void GetPortalSearchInfoCompletedEventHandler(object sender, GetPortalSearchInfoCompletedEventArgs e);
}
