namespace ObbeNor.SP2013.DeclarativeAction {
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.IO;
    using System.Xml;
    using System.Activities.XamlIntegration;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Microsoft.Activities;
    
    
    [ComVisibleAttribute(false)]
    public class NWCustomerLookup : Activity, System.ComponentModel.ISupportInitialize, System.Activities.XamlIntegration.ICompiledExpressionRoot {
        
        private bool _contentLoaded;
        
        private System.Activities.InArgument<string> _CustomerID;
        
        private System.Activities.OutArgument<string> _CompanyName;
        
        private System.Activities.OutArgument<string> _ContactName;
        
        private System.Activities.OutArgument<string> _ContactTitle;
        
        private System.Activities.OutArgument<string> _Country;
        
        private System.Activities.Activity rootActivity;
        
        private object dataContextActivities;
        
        private bool forImplementation = true;
        
        [GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        public NWCustomerLookup() {
            this.InitializeComponent();
        }
        
        public System.Activities.InArgument<string> CustomerID {
            get {
                return this._CustomerID;
            }
            set {
                this._CustomerID = value;
            }
        }
        
        public System.Activities.OutArgument<string> CompanyName {
            get {
                return this._CompanyName;
            }
            set {
                this._CompanyName = value;
            }
        }
        
        public System.Activities.OutArgument<string> ContactName {
            get {
                return this._ContactName;
            }
            set {
                this._ContactName = value;
            }
        }
        
        public System.Activities.OutArgument<string> ContactTitle {
            get {
                return this._ContactTitle;
            }
            set {
                this._ContactTitle = value;
            }
        }
        
        public System.Activities.OutArgument<string> Country {
            get {
                return this._Country;
            }
            set {
                this._Country = value;
            }
        }
        
        [GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if ((this._contentLoaded == true)) {
                return;
            }
            this._contentLoaded = true;
            bool initializeComponentIsInitialized = false;
            this.BeforeInitializeComponent(ref initializeComponentIsInitialized);
            if ((initializeComponentIsInitialized == true)) {
                return;
            }
			string resourceName = this.FindResource();
			Stream s = typeof(NWCustomerLookup).Assembly.GetManifestResourceStream(resourceName);
            XmlReader xmlReader = null;
            System.Xaml.XamlReader xamlReader = null;
            System.Xaml.XamlObjectWriter xamlWriter = null;
            try {
				System.Xaml.XamlSchemaContext schemaContext = XamlStaticHelperNamespace._XamlStaticHelper.SchemaContext;
				xmlReader = XmlReader.Create(s);
				System.Xaml.XamlXmlReaderSettings readerSettings = new System.Xaml.XamlXmlReaderSettings();
				readerSettings.LocalAssembly = System.Reflection.Assembly.GetExecutingAssembly();
				readerSettings.AllowProtectedMembersOnRoot = true;
				xamlReader = new System.Xaml.XamlXmlReader(xmlReader, schemaContext, readerSettings);
				System.Xaml.XamlObjectWriterSettings writerSettings = new System.Xaml.XamlObjectWriterSettings();
				writerSettings.RootObjectInstance = this;
				writerSettings.AccessLevel = System.Xaml.Permissions.XamlAccessLevel.PrivateAccessTo(typeof(NWCustomerLookup));
				xamlWriter = new System.Xaml.XamlObjectWriter(schemaContext, writerSettings);
				System.Xaml.XamlServices.Transform(xamlReader, xamlWriter);
            }
            finally {
                if ((xmlReader != null)) {
                    ((System.IDisposable)(xmlReader)).Dispose();
                }
                if ((xamlReader != null)) {
                    ((System.IDisposable)(xamlReader)).Dispose();
                }
                if ((xamlWriter != null)) {
                    ((System.IDisposable)(xamlWriter)).Dispose();
                }
            }
        }
        
        [GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        private string FindResource() {
			string[] resources = typeof(NWCustomerLookup).Assembly.GetManifestResourceNames();
			for (int i = 0; (i < resources.Length); i = (i + 1)) {
				string resourceName = resources[i];
				if ((resourceName.Contains(".NWCustomerLookup.g.xaml") || resourceName.Equals("NWCustomerLookup.g.xaml"))) {
					return resourceName;
				}
			}
			throw new System.InvalidOperationException("Resource not found.");
        }
        
        [GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        void System.ComponentModel.ISupportInitialize.BeginInit() {
        }
        
        [GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        void System.ComponentModel.ISupportInitialize.EndInit() {
            this.InitializeComponent();
        }
        
        private void BeforeInitializeComponent(ref bool isInitialized) {
            if (isInitialized) {
                return;
            }
            System.Activities.XamlIntegration.ActivityXamlServices.InitializeComponent(typeof(NWCustomerLookup), this);
            isInitialized = true;
        }
        
        /// <summary>
        ///  This API supports the Workflow Designer and is not intended to be called from your code.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        public string GetLanguage() {
            return "C#";
        }
        
        /// <summary>
        ///  This API supports the Workflow Designer and is not intended to be called from your code.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        public object InvokeExpression(int expressionId, IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext) {
            if ((this.rootActivity == null)) {
                this.rootActivity = this;
            }
            if ((this.dataContextActivities == null)) {
                this.dataContextActivities = NWCustomerLookup_TypedDataContext0.GetDataContextActivitiesHelper(this.rootActivity, this.forImplementation);
            }
            if ((expressionId == 0)) {
                CompiledDataContext[] compiledDataContexts = NWCustomerLookup_TypedDataContext2.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                if ((compiledDataContexts[0] == null)) {
                    compiledDataContexts[0] = new NWCustomerLookup_TypedDataContext2(locations, activityContext, true);
                }
                NWCustomerLookup_TypedDataContext2 compiledDataContext = ((NWCustomerLookup_TypedDataContext2)(compiledDataContexts[0]));
                return compiledDataContext.GetLocation<DynamicValue>(compiledDataContext.ValueType___Expr0Get, compiledDataContext.ValueType___Expr0Set, expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 1)) {
                CompiledDataContext[] compiledDataContexts = NWCustomerLookup_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                if ((compiledDataContexts[1] == null)) {
                    compiledDataContexts[1] = new NWCustomerLookup_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                NWCustomerLookup_TypedDataContext2_ForReadOnly compiledDataContext = ((NWCustomerLookup_TypedDataContext2_ForReadOnly)(compiledDataContexts[1]));
                return compiledDataContext.ValueType___Expr1Get();
            }
            if ((expressionId == 2)) {
                CompiledDataContext[] compiledDataContexts = NWCustomerLookup_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                if ((compiledDataContexts[1] == null)) {
                    compiledDataContexts[1] = new NWCustomerLookup_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                NWCustomerLookup_TypedDataContext2_ForReadOnly compiledDataContext = ((NWCustomerLookup_TypedDataContext2_ForReadOnly)(compiledDataContexts[1]));
                return compiledDataContext.ValueType___Expr2Get();
            }
            if ((expressionId == 3)) {
                CompiledDataContext[] compiledDataContexts = NWCustomerLookup_TypedDataContext2.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                if ((compiledDataContexts[0] == null)) {
                    compiledDataContexts[0] = new NWCustomerLookup_TypedDataContext2(locations, activityContext, true);
                }
                NWCustomerLookup_TypedDataContext2 compiledDataContext = ((NWCustomerLookup_TypedDataContext2)(compiledDataContexts[0]));
                return compiledDataContext.GetLocation<DynamicValue>(compiledDataContext.ValueType___Expr3Get, compiledDataContext.ValueType___Expr3Set, expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 4)) {
                CompiledDataContext[] compiledDataContexts = NWCustomerLookup_TypedDataContext2.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                if ((compiledDataContexts[0] == null)) {
                    compiledDataContexts[0] = new NWCustomerLookup_TypedDataContext2(locations, activityContext, true);
                }
                NWCustomerLookup_TypedDataContext2 compiledDataContext = ((NWCustomerLookup_TypedDataContext2)(compiledDataContexts[0]));
                return compiledDataContext.GetLocation<string>(compiledDataContext.ValueType___Expr4Get, compiledDataContext.ValueType___Expr4Set, expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 5)) {
                CompiledDataContext[] compiledDataContexts = NWCustomerLookup_TypedDataContext2.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                if ((compiledDataContexts[0] == null)) {
                    compiledDataContexts[0] = new NWCustomerLookup_TypedDataContext2(locations, activityContext, true);
                }
                NWCustomerLookup_TypedDataContext2 compiledDataContext = ((NWCustomerLookup_TypedDataContext2)(compiledDataContexts[0]));
                return compiledDataContext.GetLocation<string>(compiledDataContext.ValueType___Expr5Get, compiledDataContext.ValueType___Expr5Set, expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 6)) {
                CompiledDataContext[] compiledDataContexts = NWCustomerLookup_TypedDataContext2.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                if ((compiledDataContexts[0] == null)) {
                    compiledDataContexts[0] = new NWCustomerLookup_TypedDataContext2(locations, activityContext, true);
                }
                NWCustomerLookup_TypedDataContext2 compiledDataContext = ((NWCustomerLookup_TypedDataContext2)(compiledDataContexts[0]));
                return compiledDataContext.GetLocation<string>(compiledDataContext.ValueType___Expr6Get, compiledDataContext.ValueType___Expr6Set, expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 7)) {
                CompiledDataContext[] compiledDataContexts = NWCustomerLookup_TypedDataContext2.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                if ((compiledDataContexts[0] == null)) {
                    compiledDataContexts[0] = new NWCustomerLookup_TypedDataContext2(locations, activityContext, true);
                }
                NWCustomerLookup_TypedDataContext2 compiledDataContext = ((NWCustomerLookup_TypedDataContext2)(compiledDataContexts[0]));
                return compiledDataContext.GetLocation<string>(compiledDataContext.ValueType___Expr7Get, compiledDataContext.ValueType___Expr7Set, expressionId, this.rootActivity, activityContext);
            }
            if ((expressionId == 8)) {
                CompiledDataContext[] compiledDataContexts = NWCustomerLookup_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                if ((compiledDataContexts[1] == null)) {
                    compiledDataContexts[1] = new NWCustomerLookup_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                }
                NWCustomerLookup_TypedDataContext2_ForReadOnly compiledDataContext = ((NWCustomerLookup_TypedDataContext2_ForReadOnly)(compiledDataContexts[1]));
                return compiledDataContext.ValueType___Expr8Get();
            }
            return null;
        }
        
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        public object InvokeExpression(int expressionId, IList<Location> locations) {
            if ((this.rootActivity == null)) {
                this.rootActivity = this;
            }
            if ((expressionId == 0)) {
                NWCustomerLookup_TypedDataContext2 compiledDataContext = new NWCustomerLookup_TypedDataContext2(locations, true);
                return compiledDataContext.GetLocation<DynamicValue>(compiledDataContext.ValueType___Expr0Get, compiledDataContext.ValueType___Expr0Set);
            }
            if ((expressionId == 1)) {
                NWCustomerLookup_TypedDataContext2_ForReadOnly compiledDataContext = new NWCustomerLookup_TypedDataContext2_ForReadOnly(locations, true);
                return compiledDataContext.ValueType___Expr1Get();
            }
            if ((expressionId == 2)) {
                NWCustomerLookup_TypedDataContext2_ForReadOnly compiledDataContext = new NWCustomerLookup_TypedDataContext2_ForReadOnly(locations, true);
                return compiledDataContext.ValueType___Expr2Get();
            }
            if ((expressionId == 3)) {
                NWCustomerLookup_TypedDataContext2 compiledDataContext = new NWCustomerLookup_TypedDataContext2(locations, true);
                return compiledDataContext.GetLocation<DynamicValue>(compiledDataContext.ValueType___Expr3Get, compiledDataContext.ValueType___Expr3Set);
            }
            if ((expressionId == 4)) {
                NWCustomerLookup_TypedDataContext2 compiledDataContext = new NWCustomerLookup_TypedDataContext2(locations, true);
                return compiledDataContext.GetLocation<string>(compiledDataContext.ValueType___Expr4Get, compiledDataContext.ValueType___Expr4Set);
            }
            if ((expressionId == 5)) {
                NWCustomerLookup_TypedDataContext2 compiledDataContext = new NWCustomerLookup_TypedDataContext2(locations, true);
                return compiledDataContext.GetLocation<string>(compiledDataContext.ValueType___Expr5Get, compiledDataContext.ValueType___Expr5Set);
            }
            if ((expressionId == 6)) {
                NWCustomerLookup_TypedDataContext2 compiledDataContext = new NWCustomerLookup_TypedDataContext2(locations, true);
                return compiledDataContext.GetLocation<string>(compiledDataContext.ValueType___Expr6Get, compiledDataContext.ValueType___Expr6Set);
            }
            if ((expressionId == 7)) {
                NWCustomerLookup_TypedDataContext2 compiledDataContext = new NWCustomerLookup_TypedDataContext2(locations, true);
                return compiledDataContext.GetLocation<string>(compiledDataContext.ValueType___Expr7Get, compiledDataContext.ValueType___Expr7Set);
            }
            if ((expressionId == 8)) {
                NWCustomerLookup_TypedDataContext2_ForReadOnly compiledDataContext = new NWCustomerLookup_TypedDataContext2_ForReadOnly(locations, true);
                return compiledDataContext.ValueType___Expr8Get();
            }
            return null;
        }
        
        /// <summary>
        ///  This API supports the Workflow Designer and is not intended to be called from your code.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        public bool CanExecuteExpression(string expressionText, bool isReference, IList<System.Activities.LocationReference> locations, out int expressionId) {
            if ((((isReference == true) 
                        && (expressionText == "requestHeaders")) 
                        && (NWCustomerLookup_TypedDataContext2.Validate(locations, true, 0) == true))) {
                expressionId = 0;
                return true;
            }
            if ((((isReference == false) 
                        && (expressionText == "requestHeaders")) 
                        && (NWCustomerLookup_TypedDataContext2_ForReadOnly.Validate(locations, true, 0) == true))) {
                expressionId = 1;
                return true;
            }
            if ((((isReference == false) 
                        && (expressionText == "\"http://services.odata.org/Northwind/Northwind.svc/Customers(\'\" + Cust" +
                            "omerID + \"\')?$select=CustomerID,CompanyName,ContactName,ContactTitle,Country\"")) 
                        && (NWCustomerLookup_TypedDataContext2_ForReadOnly.Validate(locations, true, 0) == true))) {
                expressionId = 2;
                return true;
            }
            if ((((isReference == true) 
                        && (expressionText == "responseContent")) 
                        && (NWCustomerLookup_TypedDataContext2.Validate(locations, true, 0) == true))) {
                expressionId = 3;
                return true;
            }
            if ((((isReference == true) 
                        && (expressionText == "Country")) 
                        && (NWCustomerLookup_TypedDataContext2.Validate(locations, true, 0) == true))) {
                expressionId = 4;
                return true;
            }
            if ((((isReference == true) 
                        && (expressionText == "CompanyName")) 
                        && (NWCustomerLookup_TypedDataContext2.Validate(locations, true, 0) == true))) {
                expressionId = 5;
                return true;
            }
            if ((((isReference == true) 
                        && (expressionText == "ContactName")) 
                        && (NWCustomerLookup_TypedDataContext2.Validate(locations, true, 0) == true))) {
                expressionId = 6;
                return true;
            }
            if ((((isReference == true) 
                        && (expressionText == "ContactTitle")) 
                        && (NWCustomerLookup_TypedDataContext2.Validate(locations, true, 0) == true))) {
                expressionId = 7;
                return true;
            }
            if ((((isReference == false) 
                        && (expressionText == "responseContent")) 
                        && (NWCustomerLookup_TypedDataContext2_ForReadOnly.Validate(locations, true, 0) == true))) {
                expressionId = 8;
                return true;
            }
            expressionId = -1;
            return false;
        }
        
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IList<string> GetRequiredLocations(int expressionId) {
            return null;
        }
        
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Linq.Expressions.Expression GetExpressionTreeForExpression(int expressionId, IList<System.Activities.LocationReference> locationReferences) {
            if ((expressionId == 0)) {
                return new NWCustomerLookup_TypedDataContext2(locationReferences).__Expr0GetTree();
            }
            if ((expressionId == 1)) {
                return new NWCustomerLookup_TypedDataContext2_ForReadOnly(locationReferences).__Expr1GetTree();
            }
            if ((expressionId == 2)) {
                return new NWCustomerLookup_TypedDataContext2_ForReadOnly(locationReferences).__Expr2GetTree();
            }
            if ((expressionId == 3)) {
                return new NWCustomerLookup_TypedDataContext2(locationReferences).__Expr3GetTree();
            }
            if ((expressionId == 4)) {
                return new NWCustomerLookup_TypedDataContext2(locationReferences).__Expr4GetTree();
            }
            if ((expressionId == 5)) {
                return new NWCustomerLookup_TypedDataContext2(locationReferences).__Expr5GetTree();
            }
            if ((expressionId == 6)) {
                return new NWCustomerLookup_TypedDataContext2(locationReferences).__Expr6GetTree();
            }
            if ((expressionId == 7)) {
                return new NWCustomerLookup_TypedDataContext2(locationReferences).__Expr7GetTree();
            }
            if ((expressionId == 8)) {
                return new NWCustomerLookup_TypedDataContext2_ForReadOnly(locationReferences).__Expr8GetTree();
            }
            return null;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        private class NWCustomerLookup_TypedDataContext0 : System.Activities.XamlIntegration.CompiledDataContext {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public NWCustomerLookup_TypedDataContext0(IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext0(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext0(IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            internal static object GetDataContextActivitiesHelper(System.Activities.Activity compiledRoot, bool forImplementation) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetDataContextActivities(compiledRoot, forImplementation);
            }
            
            internal static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
            }
            
            public static bool Validate(IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 0))) {
                    return false;
                }
                expectedLocationsCount = 0;
                return true;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        private class NWCustomerLookup_TypedDataContext0_ForReadOnly : System.Activities.XamlIntegration.CompiledDataContext {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public NWCustomerLookup_TypedDataContext0_ForReadOnly(IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext0_ForReadOnly(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext0_ForReadOnly(IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            internal static object GetDataContextActivitiesHelper(System.Activities.Activity compiledRoot, bool forImplementation) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetDataContextActivities(compiledRoot, forImplementation);
            }
            
            internal static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
            }
            
            public static bool Validate(IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 0))) {
                    return false;
                }
                expectedLocationsCount = 0;
                return true;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        private class NWCustomerLookup_TypedDataContext1 : NWCustomerLookup_TypedDataContext0 {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public NWCustomerLookup_TypedDataContext1(IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext1(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext1(IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            protected string ContactName {
                get {
                    return ((string)(this.GetVariableValue(this.locationsOffset)));
                }
                set {
                    this.SetVariableValue(this.locationsOffset, value);
                }
            }
            
            protected string CompanyName {
                get {
                    return ((string)(this.GetVariableValue((1 + this.locationsOffset))));
                }
                set {
                    this.SetVariableValue((1 + this.locationsOffset), value);
                }
            }
            
            protected string ContactTitle {
                get {
                    return ((string)(this.GetVariableValue((2 + this.locationsOffset))));
                }
                set {
                    this.SetVariableValue((2 + this.locationsOffset), value);
                }
            }
            
            protected string CustomerID {
                get {
                    return ((string)(this.GetVariableValue((3 + this.locationsOffset))));
                }
                set {
                    this.SetVariableValue((3 + this.locationsOffset), value);
                }
            }
            
            protected string Country {
                get {
                    return ((string)(this.GetVariableValue((4 + this.locationsOffset))));
                }
                set {
                    this.SetVariableValue((4 + this.locationsOffset), value);
                }
            }
            
            internal static new CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public override void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            public static new bool Validate(IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 5))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 5);
                }
                expectedLocationsCount = 5;
                if (((locationReferences[offset].Name != "ContactName") 
                            || (locationReferences[offset].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 1)].Name != "CompanyName") 
                            || (locationReferences[(offset + 1)].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 2)].Name != "ContactTitle") 
                            || (locationReferences[(offset + 2)].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 3)].Name != "CustomerID") 
                            || (locationReferences[(offset + 3)].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 4)].Name != "Country") 
                            || (locationReferences[(offset + 4)].Type != typeof(string)))) {
                    return false;
                }
                return NWCustomerLookup_TypedDataContext0.Validate(locationReferences, false, offset);
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        private class NWCustomerLookup_TypedDataContext1_ForReadOnly : NWCustomerLookup_TypedDataContext0_ForReadOnly {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public NWCustomerLookup_TypedDataContext1_ForReadOnly(IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext1_ForReadOnly(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext1_ForReadOnly(IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            protected string ContactName {
                get {
                    return ((string)(this.GetVariableValue(this.locationsOffset)));
                }
            }
            
            protected string CompanyName {
                get {
                    return ((string)(this.GetVariableValue((1 + this.locationsOffset))));
                }
            }
            
            protected string ContactTitle {
                get {
                    return ((string)(this.GetVariableValue((2 + this.locationsOffset))));
                }
            }
            
            protected string CustomerID {
                get {
                    return ((string)(this.GetVariableValue((3 + this.locationsOffset))));
                }
            }
            
            protected string Country {
                get {
                    return ((string)(this.GetVariableValue((4 + this.locationsOffset))));
                }
            }
            
            internal static new CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public override void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            public static new bool Validate(IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 5))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 5);
                }
                expectedLocationsCount = 5;
                if (((locationReferences[offset].Name != "ContactName") 
                            || (locationReferences[offset].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 1)].Name != "CompanyName") 
                            || (locationReferences[(offset + 1)].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 2)].Name != "ContactTitle") 
                            || (locationReferences[(offset + 2)].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 3)].Name != "CustomerID") 
                            || (locationReferences[(offset + 3)].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 4)].Name != "Country") 
                            || (locationReferences[(offset + 4)].Type != typeof(string)))) {
                    return false;
                }
                return NWCustomerLookup_TypedDataContext0_ForReadOnly.Validate(locationReferences, false, offset);
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        private class NWCustomerLookup_TypedDataContext2 : NWCustomerLookup_TypedDataContext1 {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public NWCustomerLookup_TypedDataContext2(IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext2(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext2(IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            protected DynamicValue responseContent {
                get {
                    return ((DynamicValue)(this.GetVariableValue((5 + this.locationsOffset))));
                }
                set {
                    this.SetVariableValue((5 + this.locationsOffset), value);
                }
            }
            
            protected DynamicValue requestHeaders {
                get {
                    return ((DynamicValue)(this.GetVariableValue((6 + this.locationsOffset))));
                }
                set {
                    this.SetVariableValue((6 + this.locationsOffset), value);
                }
            }
            
            internal static new CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public override void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            internal System.Linq.Expressions.Expression __Expr0GetTree() {
                System.Linq.Expressions.Expression<System.Func<DynamicValue>> lambdaExpressionTree = (() => this.requestHeaders);
                return base.RewriteExpressionTree(lambdaExpressionTree);
            }
            
            [DebuggerHidden]
            public DynamicValue __Expr0Get() {
                return this.requestHeaders;
            }
            
            public DynamicValue ValueType___Expr0Get() {
                base.GetValueTypeValues();
                return this.__Expr0Get();
            }
            
            [DebuggerHidden]
            public void __Expr0Set(DynamicValue value) {
                this.requestHeaders = value;
            }
            
            public void ValueType___Expr0Set(DynamicValue value) {
                base.GetValueTypeValues();
                this.__Expr0Set(value);
                base.SetValueTypeValues();
            }
            
            internal System.Linq.Expressions.Expression __Expr3GetTree() {
                System.Linq.Expressions.Expression<System.Func<DynamicValue>> lambdaExpressionTree = (() => this.responseContent);
                return base.RewriteExpressionTree(lambdaExpressionTree);
            }
            
            [DebuggerHidden]
            public DynamicValue __Expr3Get() {
                return this.responseContent;
            }
            
            public DynamicValue ValueType___Expr3Get() {
                base.GetValueTypeValues();
                return this.__Expr3Get();
            }
            
            [DebuggerHidden]
            public void __Expr3Set(DynamicValue value) {
                this.responseContent = value;
            }
            
            public void ValueType___Expr3Set(DynamicValue value) {
                base.GetValueTypeValues();
                this.__Expr3Set(value);
                base.SetValueTypeValues();
            }
            
            internal System.Linq.Expressions.Expression __Expr4GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> lambdaExpressionTree = (() => this.Country);
                return base.RewriteExpressionTree(lambdaExpressionTree);
            }
            
            [DebuggerHidden]
            public string __Expr4Get() {
                return this.Country;
            }
            
            public string ValueType___Expr4Get() {
                base.GetValueTypeValues();
                return this.__Expr4Get();
            }
            
            [DebuggerHidden]
            public void __Expr4Set(string value) {
                this.Country = value;
            }
            
            public void ValueType___Expr4Set(string value) {
                base.GetValueTypeValues();
                this.__Expr4Set(value);
                base.SetValueTypeValues();
            }
            
            internal System.Linq.Expressions.Expression __Expr5GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> lambdaExpressionTree = (() => this.CompanyName);
                return base.RewriteExpressionTree(lambdaExpressionTree);
            }
            
            [DebuggerHidden]
            public string __Expr5Get() {
                return this.CompanyName;
            }
            
            public string ValueType___Expr5Get() {
                base.GetValueTypeValues();
                return this.__Expr5Get();
            }
            
            [DebuggerHidden]
            public void __Expr5Set(string value) {
                this.CompanyName = value;
            }
            
            public void ValueType___Expr5Set(string value) {
                base.GetValueTypeValues();
                this.__Expr5Set(value);
                base.SetValueTypeValues();
            }
            
            internal System.Linq.Expressions.Expression __Expr6GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> lambdaExpressionTree = (() => this.ContactName);
                return base.RewriteExpressionTree(lambdaExpressionTree);
            }
            
            [DebuggerHidden]
            public string __Expr6Get() {
                return this.ContactName;
            }
            
            public string ValueType___Expr6Get() {
                base.GetValueTypeValues();
                return this.__Expr6Get();
            }
            
            [DebuggerHidden]
            public void __Expr6Set(string value) {
                this.ContactName = value;
            }
            
            public void ValueType___Expr6Set(string value) {
                base.GetValueTypeValues();
                this.__Expr6Set(value);
                base.SetValueTypeValues();
            }
            
            internal System.Linq.Expressions.Expression __Expr7GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> lambdaExpressionTree = (() => this.ContactTitle);
                return base.RewriteExpressionTree(lambdaExpressionTree);
            }
            
            [DebuggerHidden]
            public string __Expr7Get() {
                return this.ContactTitle;
            }
            
            public string ValueType___Expr7Get() {
                base.GetValueTypeValues();
                return this.__Expr7Get();
            }
            
            [DebuggerHidden]
            public void __Expr7Set(string value) {
                this.ContactTitle = value;
            }
            
            public void ValueType___Expr7Set(string value) {
                base.GetValueTypeValues();
                this.__Expr7Set(value);
                base.SetValueTypeValues();
            }
            
            public static new bool Validate(IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 7))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 7);
                }
                expectedLocationsCount = 7;
                if (((locationReferences[(offset + 5)].Name != "responseContent") 
                            || (locationReferences[(offset + 5)].Type != typeof(DynamicValue)))) {
                    return false;
                }
                if (((locationReferences[(offset + 6)].Name != "requestHeaders") 
                            || (locationReferences[(offset + 6)].Type != typeof(DynamicValue)))) {
                    return false;
                }
                return NWCustomerLookup_TypedDataContext1.Validate(locationReferences, false, offset);
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        private class NWCustomerLookup_TypedDataContext2_ForReadOnly : NWCustomerLookup_TypedDataContext1_ForReadOnly {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public NWCustomerLookup_TypedDataContext2_ForReadOnly(IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext2_ForReadOnly(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            
            public NWCustomerLookup_TypedDataContext2_ForReadOnly(IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            protected DynamicValue responseContent {
                get {
                    return ((DynamicValue)(this.GetVariableValue((5 + this.locationsOffset))));
                }
            }
            
            protected DynamicValue requestHeaders {
                get {
                    return ((DynamicValue)(this.GetVariableValue((6 + this.locationsOffset))));
                }
            }
            
            internal static new CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public override void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            internal System.Linq.Expressions.Expression __Expr1GetTree() {
                System.Linq.Expressions.Expression<System.Func<DynamicValue>> lambdaExpressionTree = (() => this.requestHeaders);
                return base.RewriteExpressionTree(lambdaExpressionTree);
            }
            
            [DebuggerHidden]
            public DynamicValue __Expr1Get() {
                return this.requestHeaders;
            }
            
            public DynamicValue ValueType___Expr1Get() {
                base.GetValueTypeValues();
                return this.__Expr1Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr2GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> lambdaExpressionTree = (() => ("http://services.odata.org/Northwind/Northwind.svc/Customers(\'" 
                                + (this.CustomerID + "\')?$select=CustomerID,CompanyName,ContactName,ContactTitle,Country")));
                return base.RewriteExpressionTree(lambdaExpressionTree);
            }
            
            [DebuggerHidden]
            public string __Expr2Get() {
                return ("http://services.odata.org/Northwind/Northwind.svc/Customers(\'" 
                            + (this.CustomerID + "\')?$select=CustomerID,CompanyName,ContactName,ContactTitle,Country"));
            }
            
            public string ValueType___Expr2Get() {
                base.GetValueTypeValues();
                return this.__Expr2Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr8GetTree() {
                System.Linq.Expressions.Expression<System.Func<DynamicValue>> lambdaExpressionTree = (() => this.responseContent);
                return base.RewriteExpressionTree(lambdaExpressionTree);
            }
            
            [DebuggerHidden]
            public DynamicValue __Expr8Get() {
                return this.responseContent;
            }
            
            public DynamicValue ValueType___Expr8Get() {
                base.GetValueTypeValues();
                return this.__Expr8Get();
            }
            
            public static new bool Validate(IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 7))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 7);
                }
                expectedLocationsCount = 7;
                if (((locationReferences[(offset + 5)].Name != "responseContent") 
                            || (locationReferences[(offset + 5)].Type != typeof(DynamicValue)))) {
                    return false;
                }
                if (((locationReferences[(offset + 6)].Name != "requestHeaders") 
                            || (locationReferences[(offset + 6)].Type != typeof(DynamicValue)))) {
                    return false;
                }
                return NWCustomerLookup_TypedDataContext1_ForReadOnly.Validate(locationReferences, false, offset);
            }
        }
    }
}
