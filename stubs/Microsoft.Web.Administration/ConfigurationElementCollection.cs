// Stand-in for Microsoft.Web.Administration: a collection of IIS configuration elements.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// The child elements of a collection element, in the file's order.
    /// </summary>
    public class ConfigurationElementCollection : IEnumerable<ConfigurationElement>
    {
        private readonly XElement _element;
        private readonly string _currentSiteName;

        internal ConfigurationElementCollection(XElement element, string currentSiteName)
        {
            _element = element;
            _currentSiteName = currentSiteName;
        }

        public IEnumerator<ConfigurationElement> GetEnumerator()
        {
            return _element.Elements().Select(e => new ConfigurationElement(e, _currentSiteName)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
