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
}
