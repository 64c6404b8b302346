// Stand-in for Workflow Foundation 4's XAML integration: loading an activity's compiled XAML
// into it, the compiled expression root and the data context of its generated expressions; and
// the C# expression activities that ask the compiled root for their value or location.
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Markup;
using System.Xaml;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace System.Activities.XamlIntegration
{
    public static class ActivityXamlServices
    {
        // The root's arguments of each loaded type, in the order its XAML sets them.
        internal static readonly Dictionary<Type, List<string>> ArgumentOrder = new Dictionary<Type, List<string>>();

        // Loads the type's embedded "<name>.g.xaml" into the instance.
        public static void InitializeComponent(Type componentType, object componentInstance)
        {
            string name = componentType.Assembly.GetManifestResourceNames()
                .First(r => r.EndsWith("." + componentType.Name + ".g.xaml") || r == componentType.Name + ".g.xaml");
            string xaml = new StreamReader(componentType.Assembly.GetManifestResourceStream(name)).ReadToEnd();
            lock (ArgumentOrder)
                ArgumentOrder[componentType] = XDocument.Parse(xaml).Root.Elements().Select(e => e.Name.LocalName)
                    .Where(n => n.StartsWith(componentType.Name + ".")).Select(n => n.Substring(componentType.Name.Length + 1)).ToList();
            using (XmlReader xml = XmlReader.Create(new StringReader(xaml)))
            {
                var context = new XamlSchemaContext();
                var reader = new XamlXmlReader(xml, context, new XamlXmlReaderSettings { LocalAssembly = componentType.Assembly });
                var writer = new XamlObjectWriter(context, new XamlObjectWriterSettings { RootObjectInstance = componentInstance });
                XamlServices.Transform(reader, writer);
            }
        }
    }

    public interface ICompiledExpressionRoot
    {
        string GetLanguage();

        bool CanExecuteExpression(string expressionText, bool isReference, IList<LocationReference> locations, out int expressionId);

        object InvokeExpression(int expressionId, IList<LocationReference> locations, ActivityContext activityContext);

        object InvokeExpression(int expressionId, IList<Location> locations);

        IList<string> GetRequiredLocations(int expressionId);

        Expression GetExpressionTreeForExpression(int expressionId, IList<LocationReference> locationReferences);
    }

    // The base of the generated data contexts: the variables of an expression by their index in
    // the locations in scope.
    public abstract class CompiledDataContext
    {
        readonly IList<Location> locations;

        protected CompiledDataContext(IList<LocationReference> locations, ActivityContext activityContext)
        {
            this.locations = activityContext.Locations;
        }

        protected CompiledDataContext(IList<Location> locations)
        {
            this.locations = locations;
        }

        protected CompiledDataContext(IList<LocationReference> locationReferences)
        {
        }

        protected object GetVariableValue(int index)
        {
            return locations[index].Value;
        }

        protected void SetVariableValue(int index, object value)
        {
            locations[index].Value = value;
        }

        protected virtual void GetValueTypeValues()
        {
        }

        protected virtual void SetValueTypeValues()
        {
        }

        /// <summary>
        /// Returns the tree unchanged, whereas WF4 rewrites the data context's member accesses in
        /// it into reads of the locations.
        /// </summary>
        protected Expression RewriteExpressionTree(Expression originalExpression)
        {
            return originalExpression;
        }

        public Location<T> GetLocation<T>(Func<T> getMethod, Action<T> setMethod, int expressionId, Activity compiledRootActivity, ActivityContext activityContext)
        {
            return GetLocation(getMethod, setMethod);
        }

        public Location<T> GetLocation<T>(Func<T> getMethod, Action<T> setMethod)
        {
            return new CompiledLocation<T>(getMethod, setMethod);
        }

        protected static object GetDataContextActivities(Activity compiledRoot, bool forImplementation)
        {
            return compiledRoot;
        }

        /// <summary>
        /// Returns a new empty array on every call, so nothing is cached; WF4 keeps the array for
        /// the running scope and hands back the same one each time.
        /// </summary>
        protected static CompiledDataContext[] GetCompiledDataContextCache(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
        {
            return new CompiledDataContext[compiledDataContextCount];
        }

        sealed class CompiledLocation<T> : Location<T>
        {
            readonly Func<T> get;
            readonly Action<T> set;

            public CompiledLocation(Func<T> get, Action<T> set)
            {
                this.get = get;
                this.set = set;
            }

            public override T Value
            {
                get { return get(); }
                set { set(value); }
            }
        }
    }
}

namespace Microsoft.CSharp.Activities
{
    using System.Activities.XamlIntegration;

    static class CompiledExpression
    {
        // Asks the compiled root for the expression with the locations in scope.
        public static object Invoke(string expressionText, bool isReference, ActivityContext context)
        {
            int id;
            if (context.Root == null || !context.Root.CanExecuteExpression(expressionText, isReference, context.References, out id))
                throw new NotSupportedException("Expression '" + expressionText + "' is not compiled in this workflow.");
            return context.Root.InvokeExpression(id, context.Locations);
        }
    }

    [ContentProperty("ExpressionText")]
    public sealed class CSharpValue<TResult> : Activity<TResult>
    {
        public string ExpressionText { get; set; }

        internal override object Run(ActivityContext context)
        {
            return CompiledExpression.Invoke(ExpressionText, false, context);
        }
    }

    [ContentProperty("ExpressionText")]
    public sealed class CSharpReference<TResult> : Activity<Location<TResult>>
    {
        public string ExpressionText { get; set; }

        internal override object Run(ActivityContext context)
        {
            return CompiledExpression.Invoke(ExpressionText, true, context);
        }
    }
}

namespace System.Activities.Expressions
{
    public sealed class Literal<T> : Activity<T>
    {
        public T Value { get; set; }

        internal override object Run(ActivityContext context)
        {
            return Value;
        }
    }
}
