// Stand-in for Microsoft.Web.Administration: an element of an IIS configuration section.
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public class ConfigurationElement
    {
        internal ConfigurationElement(XElement element, string currentSiteName)
        {
            Element = element;
            CurrentSiteName = currentSiteName;
        }

        internal XElement Element { get; }

        internal string CurrentSiteName { get; }

        /// <summary>
        /// The attribute's value as a string, or null when the element has no such attribute. A
        /// &lt;site&gt; without a name is named after this application's site.
        /// </summary>
        public object this[string attributeName]
        {
            get
            {
                var value = (string)Element.Attribute(attributeName);
                if (value == null && attributeName == "name" && Element.Name.LocalName == "site")
                {
                    value = CurrentSiteName;
                }

                return value;
            }
        }

        /// <summary>
        /// The child collection of that name ("bindings"), empty when the element has none.
        /// </summary>
        public ConfigurationElementCollection GetCollection(string collectionName)
        {
            var child = Element.Elements().FirstOrDefault(e => e.Name.LocalName == collectionName) ?? new XElement(collectionName);
            return new ConfigurationElementCollection(child, CurrentSiteName);
        }
    }
}
