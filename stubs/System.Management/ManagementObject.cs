// Stand-in for System.Management: a WMI instance, its properties written to the file that WMI_STUB_FILE names.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly string _className;
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        internal ManagementObject(string className)
        {
            _className = className;
        }

        public object this[string propertyName]
        {
            set { _properties[propertyName] = value; }
        }

        /// <summary>
        /// The file holds one element per instance, named after its class, with the properties as
        /// attributes: &lt;Wmi&gt;&lt;Win32_TCPIPPrinterPort Name="..." HostAddress="..." .../&gt;&lt;/Wmi&gt;.
        /// An instance is known by its Name (the key of Win32_TCPIPPrinterPort): one with the same class
        /// and Name is replaced, otherwise the instance is added.
        /// </summary>
        public void Put(PutOptions options)
        {
            var file = Environment.GetEnvironmentVariable("WMI_STUB_FILE") ?? Path.Combine(Path.GetTempPath(), "WmiStub.xml");
            var document = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("Wmi"));
            var name = Convert.ToString(_properties["Name"], CultureInfo.InvariantCulture);
            document.Root.Elements(_className).Where(e => (string) e.Attribute("Name") == name).Remove();
            document.Root.Add(new XElement(_className, _properties.Select(p => new XAttribute(p.Key, Convert.ToString(p.Value, CultureInfo.InvariantCulture)))));
            document.Save(file);
        }
    }
}
