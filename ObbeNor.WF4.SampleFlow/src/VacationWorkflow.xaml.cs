using System;
using System.Activities;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.Windows.Markup;
using System.Activities.Expressions;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml;
using System.Xaml;
using System.IO;

namespace ObbeNor.WF4.SampleFlow {
    [ComVisible(false)]
    public class VacationWorkflow : System.Activities.Activity, System.ComponentModel.ISupportInitialize, System.Activities.XamlIntegration.ICompiledExpressionRoot {
        private bool _contentLoaded;
        private Activity rootActivity;
        private object dataContextActivities;
        private bool forImplementation = true;
        
        [GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        public VacationWorkflow() {
            
            this.InitializeComponent();
        }
        
        [GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        [DebuggerNonUserCode()]
        public void InitializeComponent() {
            if ((this._contentLoaded == true)) {
                return;
            }
            this._contentLoaded = true;
            bool isInitialized = false;
            this.BeforeInitializeComponent(ref isInitialized);
            if (isInitialized) {
                return;
            }
            string resourceLocator = this.FindResource();
            Stream stream = typeof(VacationWorkflow).Assembly.GetManifestResourceStream(resourceLocator);
            System.Xml.XmlReader reader = null;
            XamlReader xamlReader = null;
            XamlObjectWriter writer = null;
            try {
                System.Xaml.XamlSchemaContext schemaContext = XamlStaticHelperNamespace._XamlStaticHelper.SchemaContext;
                reader = System.Xml.XmlReader.Create(stream);
                System.Xaml.XamlXmlReaderSettings settings = new System.Xaml.XamlXmlReaderSettings();
                settings.LocalAssembly = Assembly.GetExecutingAssembly();
                settings.AllowProtectedMembersOnRoot = true;
                xamlReader = new System.Xaml.XamlXmlReader(reader, schemaContext, settings);
                XamlObjectWriterSettings writerSettings = new XamlObjectWriterSettings();
                writerSettings.RootObjectInstance = this;
                writerSettings.AccessLevel = System.Xaml.Permissions.XamlAccessLevel.PrivateAccessTo(typeof(VacationWorkflow));
                writer = new XamlObjectWriter(schemaContext, writerSettings);
                System.Xaml.XamlServices.Transform(xamlReader, writer);
                return;
            }
            finally {
                if ((reader != null)) {
                    ((System.IDisposable)(reader)).Dispose();
                }
                if ((xamlReader != null)) {
                    ((System.IDisposable)(xamlReader)).Dispose();
                }
                if ((writer != null)) {
                    ((System.IDisposable)(writer)).Dispose();
                }
            }
        }

        [GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        private String FindResource() {
            string[] resources = typeof(VacationWorkflow).Assembly.GetManifestResourceNames();
            for (int i = 0; (i < resources.Length); i = (i + 1)) {
                string resource = resources[i];
                if ((resource.Contains(".VacationWorkflow.g.xaml") || resource.Equals("VacationWorkflow.g.xaml"))) {
                    return resource;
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
            System.Activities.XamlIntegration.ActivityXamlServices.InitializeComponent(typeof(VacationWorkflow), this);
            isInitialized = true;
        }
        
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public String GetLanguage() {
            return "C#";
        }
        
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public object InvokeExpression(int expressionId, IList<LocationReference> locations, ActivityContext activityContext) {
            if ((this.rootActivity == null)) {
                this.rootActivity = this;
            }
            if ((this.dataContextActivities == null)) {
                this.dataContextActivities = VacationWorkflow_TypedDataContext0.GetDataContextActivitiesHelper(this.rootActivity, this.forImplementation);
            }
            CompiledDataContext[] compiledDataContextCache;
            if ((expressionId == 0)) {
                compiledDataContextCache = VacationWorkflow_TypedDataContext2.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                if ((compiledDataContextCache[0] == null)) {
                    compiledDataContextCache[0] = new VacationWorkflow_TypedDataContext2(locations, activityContext, true);
                }
                VacationWorkflow_TypedDataContext2 valueTypeDataContext = ((VacationWorkflow_TypedDataContext2)(compiledDataContextCache[0]));
                return valueTypeDataContext.GetLocation<string>(new System.Func<string>(valueTypeDataContext.ValueType___Expr0Get), new System.Action<string>(valueTypeDataContext.ValueType___Expr0Set), expressionId, this.rootActivity, activityContext);
            }
            else {
                if ((expressionId == 1)) {
                    compiledDataContextCache = VacationWorkflow_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                    if ((compiledDataContextCache[1] == null)) {
                        compiledDataContextCache[1] = new VacationWorkflow_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                    }
                    VacationWorkflow_TypedDataContext2_ForReadOnly valueTypeDataContext = ((VacationWorkflow_TypedDataContext2_ForReadOnly)(compiledDataContextCache[1]));
                    return valueTypeDataContext.ValueType___Expr1Get();
                }
                else {
                    if ((expressionId == 2)) {
                        compiledDataContextCache = VacationWorkflow_TypedDataContext2_ForReadOnly.GetCompiledDataContextCacheHelper(this.dataContextActivities, activityContext, this.rootActivity, this.forImplementation, 2);
                        if ((compiledDataContextCache[1] == null)) {
                            compiledDataContextCache[1] = new VacationWorkflow_TypedDataContext2_ForReadOnly(locations, activityContext, true);
                        }
                        VacationWorkflow_TypedDataContext2_ForReadOnly valueTypeDataContext = ((VacationWorkflow_TypedDataContext2_ForReadOnly)(compiledDataContextCache[1]));
                        return valueTypeDataContext.ValueType___Expr2Get();
                    }
                }
            }
            return null;
        }
        
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public object InvokeExpression(int expressionId, IList<Location> locations) {
            if ((this.rootActivity == null)) {
                this.rootActivity = this;
            }
            if ((expressionId == 0)) {
                VacationWorkflow_TypedDataContext2 valueTypeDataContext = new VacationWorkflow_TypedDataContext2(locations, true);
                return valueTypeDataContext.GetLocation<string>(new System.Func<string>(valueTypeDataContext.ValueType___Expr0Get), new System.Action<string>(valueTypeDataContext.ValueType___Expr0Set));
            }
            else {
                if ((expressionId == 1)) {
                    VacationWorkflow_TypedDataContext2_ForReadOnly valueTypeDataContext = new VacationWorkflow_TypedDataContext2_ForReadOnly(locations, true);
                    return valueTypeDataContext.ValueType___Expr1Get();
                }
                else {
                    if ((expressionId == 2)) {
                        VacationWorkflow_TypedDataContext2_ForReadOnly valueTypeDataContext = new VacationWorkflow_TypedDataContext2_ForReadOnly(locations, true);
                        return valueTypeDataContext.ValueType___Expr2Get();
                    }
                }
            }
            return null;
        }
        
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool CanExecuteExpression(string expressionText, bool isReference, IList<LocationReference> locations, out int expressionId) {
            if ((isReference == true)) {
                bool hasValidationPassed = ((expressionText == "TargetCountry") 
                            && VacationWorkflow_TypedDataContext2.Validate(locations, true, 0));
                if (hasValidationPassed) {
                    expressionId = 0;
                    return true;
                }
            }
            if ((isReference == false)) {
                bool hasValidationPassed = ((expressionText == "TimeSpan.FromSeconds(10)") 
                            && VacationWorkflow_TypedDataContext2_ForReadOnly.Validate(locations, true, 0));
                if (hasValidationPassed) {
                    expressionId = 1;
                    return true;
                }
            }
            if ((isReference == false)) {
                bool hasValidationPassed = ((expressionText == "TargetCountry") 
                            && VacationWorkflow_TypedDataContext2_ForReadOnly.Validate(locations, true, 0));
                if (hasValidationPassed) {
                    expressionId = 2;
                    return true;
                }
            }
            expressionId = -1;
            return false;
        }
        
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public IList<string> GetRequiredLocations(int expressionId) {
            return null;
        }
        
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public Expression GetExpressionTreeForExpression(int expressionId, IList<LocationReference> locationReferences) {
            if ((expressionId == 0)) {
                VacationWorkflow_TypedDataContext2 valueTypeDataContext = new VacationWorkflow_TypedDataContext2(locationReferences);
                return valueTypeDataContext.__Expr0GetTree();
            }
            else {
                if ((expressionId == 1)) {
                    VacationWorkflow_TypedDataContext2_ForReadOnly valueTypeDataContext = new VacationWorkflow_TypedDataContext2_ForReadOnly(locationReferences);
                    return valueTypeDataContext.__Expr1GetTree();
                }
                else {
                    if ((expressionId == 2)) {
                        VacationWorkflow_TypedDataContext2_ForReadOnly valueTypeDataContext = new VacationWorkflow_TypedDataContext2_ForReadOnly(locationReferences);
                        return valueTypeDataContext.__Expr2GetTree();
                    }
                }
            }
            return null;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        private class VacationWorkflow_TypedDataContext0 : CompiledDataContext {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public VacationWorkflow_TypedDataContext0(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext0.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext0(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext0.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext0(IList<LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            internal static object GetDataContextActivitiesHelper(Activity compiledRoot, bool forImplementation) {
                return CompiledDataContext.GetDataContextActivities(compiledRoot, forImplementation);
            }
            
            internal static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
            }
            
            public static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 0))) {
                    return false;
                }
                VacationWorkflow_TypedDataContext0.expectedLocationsCount = 0;
                return true;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        private class VacationWorkflow_TypedDataContext0_ForReadOnly : CompiledDataContext {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public VacationWorkflow_TypedDataContext0_ForReadOnly(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext0_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext0_ForReadOnly(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext0_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext0_ForReadOnly(IList<LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            internal static object GetDataContextActivitiesHelper(Activity compiledRoot, bool forImplementation) {
                return CompiledDataContext.GetDataContextActivities(compiledRoot, forImplementation);
            }
            
            internal static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
            }
            
            public static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 0))) {
                    return false;
                }
                VacationWorkflow_TypedDataContext0_ForReadOnly.expectedLocationsCount = 0;
                return true;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        private class VacationWorkflow_TypedDataContext1 : VacationWorkflow_TypedDataContext0 {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public VacationWorkflow_TypedDataContext1(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext1.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext1(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext1.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext1(IList<LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            internal static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            public static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 0))) {
                    return false;
                }
                VacationWorkflow_TypedDataContext1.expectedLocationsCount = 0;
                return VacationWorkflow_TypedDataContext0.Validate(locationReferences, false, offset);
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        private class VacationWorkflow_TypedDataContext1_ForReadOnly : VacationWorkflow_TypedDataContext0_ForReadOnly {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public VacationWorkflow_TypedDataContext1_ForReadOnly(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext1_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext1_ForReadOnly(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext1_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext1_ForReadOnly(IList<LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            internal static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            public static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 0))) {
                    return false;
                }
                VacationWorkflow_TypedDataContext1_ForReadOnly.expectedLocationsCount = 0;
                return VacationWorkflow_TypedDataContext0_ForReadOnly.Validate(locationReferences, false, offset);
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        private class VacationWorkflow_TypedDataContext2 : VacationWorkflow_TypedDataContext1 {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public VacationWorkflow_TypedDataContext2(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext2.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext2(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext2.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext2(IList<LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            protected string TargetCountry {
                get {
                    return ((string)(this.GetVariableValue(this.locationsOffset)));
                }
                set {
                    this.SetVariableValue(this.locationsOffset, ((object)(value)));
                }
            }
            
            internal static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            internal Expression __Expr0GetTree() {
                Expression<System.Func<string>> expression = ( () => this.TargetCountry);
                return this.RewriteExpressionTree(expression);
            }
            
            [DebuggerHidden]
            public string __Expr0Get() {
                return this.TargetCountry;
            }
            
            public string ValueType___Expr0Get() {
                base.GetValueTypeValues();
                return this.__Expr0Get();
            }
            
            [DebuggerHidden]
            public void __Expr0Set(string value) {
                this.TargetCountry = value;
            }
            
            public void ValueType___Expr0Set(string value) {
                base.GetValueTypeValues();
                this.__Expr0Set(value);
                base.SetValueTypeValues();
            }
            
            public static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 1))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 1);
                }
                VacationWorkflow_TypedDataContext2.expectedLocationsCount = 1;
                if (((locationReferences[offset].Name != "TargetCountry") 
                            || (locationReferences[offset].Type != typeof(string)))) {
                    return false;
                }
                return VacationWorkflow_TypedDataContext1.Validate(locationReferences, false, offset);
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        private class VacationWorkflow_TypedDataContext2_ForReadOnly : VacationWorkflow_TypedDataContext1_ForReadOnly {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public VacationWorkflow_TypedDataContext2_ForReadOnly(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext2_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext2_ForReadOnly(IList<Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - VacationWorkflow_TypedDataContext2_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public VacationWorkflow_TypedDataContext2_ForReadOnly(IList<LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            protected string TargetCountry {
                get {
                    return ((string)(this.GetVariableValue(this.locationsOffset)));
                }
            }
            
            internal static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            internal Expression __Expr1GetTree() {
                Expression<System.Func<System.TimeSpan>> expression = ( () => System.TimeSpan.FromSeconds(10d));
                return this.RewriteExpressionTree(expression);
            }
            
            [DebuggerHidden]
            public System.TimeSpan __Expr1Get() {
                return System.TimeSpan.FromSeconds(10d);
            }
            
            public System.TimeSpan ValueType___Expr1Get() {
                base.GetValueTypeValues();
                return this.__Expr1Get();
            }
            
            internal Expression __Expr2GetTree() {
                Expression<System.Func<string>> expression = ( () => this.TargetCountry);
                return this.RewriteExpressionTree(expression);
            }
            
            [DebuggerHidden]
            public string __Expr2Get() {
                return this.TargetCountry;
            }
            
            public string ValueType___Expr2Get() {
                base.GetValueTypeValues();
                return this.__Expr2Get();
            }
            
            public static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 1))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 1);
                }
                VacationWorkflow_TypedDataContext2_ForReadOnly.expectedLocationsCount = 1;
                if (((locationReferences[offset].Name != "TargetCountry") 
                            || (locationReferences[offset].Type != typeof(string)))) {
                    return false;
                }
                return VacationWorkflow_TypedDataContext1_ForReadOnly.Validate(locationReferences, false, offset);
            }
        }
    }
}
