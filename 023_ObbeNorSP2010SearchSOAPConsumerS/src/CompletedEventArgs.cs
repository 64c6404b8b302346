using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

namespace ObbeNor.SP2010.Search.SOAPConsumer.SearchServiceReference
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class StatusCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal StatusCompletedEventArgs(object[] results, Exception exception, Boolean cancelled, Object userState) :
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
    public partial class RegistrationCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal RegistrationCompletedEventArgs(object[] results, Exception exception, Boolean cancelled, Object userState) :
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
        private object[] results;

        internal QueryExCompletedEventArgs(object[] results, Exception exception, Boolean cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public DataSet Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30128.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetPortalSearchInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetPortalSearchInfoCompletedEventArgs(object[] results, Exception exception, Boolean cancelled, Object userState) :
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
    public partial class GetSearchMetadataCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetSearchMetadataCompletedEventArgs(object[] results, Exception exception, Boolean cancelled, Object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public DataSet Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }
}
