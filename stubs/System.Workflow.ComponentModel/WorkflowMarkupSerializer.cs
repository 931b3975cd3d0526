// Stand-in for System.Workflow.ComponentModel: writes and reads objects as WF3 workflow markup (XAML).
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace System.Workflow.ComponentModel.Serialization
{
    /// <summary>
    /// An object is an element named after its type; rule types are in the workflow namespace,
    /// other types in "clr-namespace:NS;Assembly=NAME". Simple property values are attributes
    /// (null is "{p1:Null}"), other values and list items are children of a "Type.Property"
    /// element, and a simple value standing alone (e.g. an Int64 in an object property) is an
    /// element holding its text.
    /// </summary>
    public class WorkflowMarkupSerializer
    {
        private const string WorkflowNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/workflow";
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string RulesNamespace = "System.Workflow.Activities.Rules";
        private const string Null = "{p1:Null}";

        private readonly Dictionary<string, string> _prefixes = new Dictionary<string, string>();

        public void Serialize(XmlWriter writer, object obj)
        {
            WriteObject(writer, obj, true);
            writer.Flush();
        }

        public object Deserialize(XmlReader reader)
        {
            reader.MoveToContent();
            return ReadObject(reader);
        }

        private void WriteObject(XmlWriter writer, object obj, bool root)
        {
            var type = obj.GetType();
            var ns = XmlNamespace(type);
            writer.WriteStartElement(Prefix(ns), type.Name, ns);
            if (root)
            {
                writer.WriteAttributeString("xmlns", "p1", null, XamlNamespace);
            }

            if (IsSimple(type))
            {
                writer.WriteString(ToText(obj));
                writer.WriteEndElement();
                return;
            }

            var children = new List<KeyValuePair<PropertyInfo, object>>();
            // Every public readable instance property is written, whatever its
            // DesignerSerializationVisibility attribute says. The WorkflowMarkupSerializer of WF
            // honors that attribute.
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }

                var value = property.GetValue(obj, null);
                if (property.CanWrite && value == null)
                {
                    writer.WriteAttributeString(property.Name, Null);
                }
                else if (property.CanWrite && IsSimple(property.PropertyType))
                {
                    var text = ToText(value);
                    writer.WriteAttributeString(property.Name, text.StartsWith("{") ? "{}" + text : text);
                }
                else if (property.CanWrite || (value is IList && ((IList)value).Count > 0))
                {
                    children.Add(new KeyValuePair<PropertyInfo, object>(property, value));
                }
            }

            foreach (var child in children)
            {
                writer.WriteStartElement(Prefix(ns), type.Name + "." + child.Key.Name, ns);
                var items = child.Key.CanWrite ? new[] { child.Value } : ((IList)child.Value).Cast<object>();
                foreach (var item in items)
                {
                    WriteObject(writer, item, false);
                }
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private object ReadObject(XmlReader reader)
        {
            var type = ResolveType(reader.NamespaceURI, reader.LocalName);
            if (IsSimple(type))
            {
                return FromText(reader.ReadElementContentAsString(), type);
            }

            var obj = Activator.CreateInstance(type);
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    // Namespace declarations and attributes this type has no property for are skipped.
                    var property = reader.NamespaceURI.Length == 0 ? type.GetProperty(reader.LocalName) : null;
                    if (property == null || !property.CanWrite)
                    {
                        continue;
                    }

                    var text = reader.Value;
                    // Only a value ending in ":Null}" is taken as a markup extension. Other
                    // extensions, such as x:Type, are read as plain text and converted to the
                    // property type. The WF serializer resolves those extensions.
                    var isNull = text.StartsWith("{") && !text.StartsWith("{}") && text.EndsWith(":Null}");
                    property.SetValue(obj, isNull ? null : FromText(text.StartsWith("{}") ? text.Substring(2) : text, property.PropertyType), null);
                }
                while (reader.MoveToNextAttribute());
                reader.MoveToElement();
            }

            if (reader.IsEmptyElement)
            {
                reader.Read();
                return obj;
            }

            reader.Read();
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                var property = type.GetProperty(reader.LocalName.Substring(reader.LocalName.IndexOf('.') + 1));
                if (reader.IsEmptyElement)
                {
                    reader.Read();
                    continue;
                }

                reader.Read();
                while (reader.MoveToContent() == XmlNodeType.Element)
                {
                    var item = ReadObject(reader);
                    if (property.CanWrite)
                    {
                        property.SetValue(obj, item, null);
                    }
                    else
                    {
                        ((IList)property.GetValue(obj, null)).Add(item);
                    }
                }
                reader.ReadEndElement();
            }
            reader.ReadEndElement();

            return obj;
        }

        private string Prefix(string ns)
        {
            if (ns == WorkflowNamespace)
            {
                return string.Empty;
            }

            string prefix;
            if (!_prefixes.TryGetValue(ns, out prefix))
            {
                prefix = "ns" + _prefixes.Count;
                _prefixes.Add(ns, prefix);
            }
            return prefix;
        }

        private static string XmlNamespace(Type type)
        {
            return type.Namespace == RulesNamespace ?
                WorkflowNamespace :
                string.Format("clr-namespace:{0};Assembly={1}", type.Namespace, type.Assembly.FullName);
        }

        private static Type ResolveType(string ns, string name)
        {
            if (ns == WorkflowNamespace)
            {
                // The rule types live in the assembly that uses this one, so it is already loaded.
                return AppDomain.CurrentDomain.GetAssemblies()
                    .Select(e => e.GetType(RulesNamespace + "." + name))
                    .First(e => e != null);
            }

            // "clr-namespace:System.CodeDom;Assembly=System, Version=..."
            var parts = ns.Substring("clr-namespace:".Length).Split(new[] { ";Assembly=" }, StringSplitOptions.None);
            return Type.GetType(string.Format("{0}.{1}, {2}", parts[0], name, parts[1]), true);
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal);
        }

        private static string ToText(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(string text, Type type)
        {
            return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
