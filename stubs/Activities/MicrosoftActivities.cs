// Stand-in for Workflow Manager's activities (Microsoft.Activities) that SharePoint 2013 workflow
// actions use: DynamicValue (a JSON value), the activities that build and read it by paths such as
// "d/CompanyName", and HttpSend, which makes the HTTP request (through the proxy that the
// http_proxy setting names).
using System;
using System.Activities;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Activities
{
    public class DynamicValue
    {
        readonly XElement root;

        public DynamicValue()
        {
            root = new XElement("root", new XAttribute("type", "object"));
        }

        DynamicValue(XElement root)
        {
            this.root = root;
        }

        internal static DynamicValue Parse(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return new DynamicValue();
            using (XmlDictionaryReader reader = JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(json), XmlDictionaryReaderQuotas.Max))
                return new DynamicValue(XElement.Load(reader));
        }

        // The element at a path of property names separated by '/', or null.
        XElement Find(string path)
        {
            XElement element = root;
            foreach (string name in path.Split('/'))
            {
                element = element == null ? null : element.Elements().FirstOrDefault(e => PropertyName(e) == name);
            }
            return element;
        }

        static string PropertyName(XElement element)
        {
            return element.Name == "item" && element.Attribute("item") != null ? (string)element.Attribute("item") : element.Name.LocalName;
        }

        internal string Get(string path)
        {
            XElement element = Find(path);
            return element == null || element.HasElements ? null : element.Value;
        }

        internal void Set(string name, string value)
        {
            root.Add(new XElement("item", new XAttribute("item", name), new XAttribute("type", "string"), value));
        }

        internal IEnumerable<KeyValuePair<string, string>> Properties
        {
            get { return root.Elements().Select(e => new KeyValuePair<string, string>(PropertyName(e), e.Value)); }
        }
    }

    // A DynamicValue of the given paths and values.
    public sealed class BuildDynamicValue : Activity<DynamicValue>
    {
        public BuildDynamicValue()
        {
            Values = new Dictionary<string, InArgument>();
        }

        public IDictionary<string, InArgument> Values { get; set; }

        internal override object Run(ActivityContext context)
        {
            var value = new DynamicValue();
            foreach (KeyValuePair<string, InArgument> item in Values)
                value.Set(item.Key, (string)item.Value.Evaluate(context));
            if (Result != null)
                Result.Assign(context, value);
            return value;
        }
    }

    public sealed class GetDynamicValueProperty<T> : Activity<T>
    {
        public InArgument<DynamicValue> Source { get; set; }

        public string PropertyName { get; set; }

        internal override object Run(ActivityContext context)
        {
            var source = (DynamicValue)Source.Evaluate(context);
            string text = source == null ? null : source.Get(PropertyName);
            object value = text == null ? default(T) : (T)Convert.ChangeType(text, typeof(T));
            if (Result != null)
                Result.Assign(context, value);
            return value;
        }
    }

    public sealed class HttpSend : Activity
    {
        public string Method { get; set; }

        public InArgument<string> Uri { get; set; }

        public InArgument<DynamicValue> RequestHeaders { get; set; }

        public OutArgument<DynamicValue> ResponseContent { get; set; }

        // Sends the request; an error status still gives the response's content.
        internal override object Run(ActivityContext context)
        {
            // The request goes out with no body, and neither the status code nor the response
            // headers are passed back; Workflow Manager's HttpSend also takes request content and
            // gives both.
            var request = (HttpWebRequest)WebRequest.Create((string)Uri.Evaluate(context));
            request.Method = Method ?? "GET";
            var headers = RequestHeaders == null ? null : (DynamicValue)RequestHeaders.Evaluate(context);
            if (headers != null)
                foreach (KeyValuePair<string, string> header in headers.Properties)
                {
                    if (header.Key == "Accept")
                        request.Accept = header.Value;
                    else
                        request.Headers[header.Key] = header.Value;
                }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                ResponseContent.Assign(context, DynamicValue.Parse(reader.ReadToEnd()));
            return null;
        }
    }
}
