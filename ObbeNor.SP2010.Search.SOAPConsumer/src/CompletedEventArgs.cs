using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace ObbeNor.SP2010.Search.SOAPConsumer.SearchServiceReference
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class StatusCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal StatusCompletedEventArgs(Exception exception, Boolean cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class RegistrationCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal RegistrationCompletedEventArgs(Exception exception, Boolean cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class QueryCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal QueryCompletedEventArgs(object[] results, Exception exception, Boolean cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class QueryExCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal QueryExCompletedEventArgs(Exception exception, Boolean cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetPortalSearchInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetPortalSearchInfoCompletedEventArgs(Exception exception, Boolean cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetSearchMetadataCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetSearchMetadataCompletedEventArgs(Exception exception, Boolean cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
        }
    }
}
