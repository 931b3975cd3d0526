// Stand-in for Microsoft.Web.Administration: an IIS configuration section.
namespace Microsoft.Web.Administration
{
    public class ConfigurationSection : ConfigurationElement
    {
        internal ConfigurationSection(System.Xml.Linq.XElement element, string currentSiteName) : base(element, currentSiteName)
        {
        }

        /// <summary>
        /// The section's own collection (for "system.applicationHost/sites": the sites).
        /// </summary>
        public ConfigurationElementCollection GetCollection()
        {
            return new ConfigurationElementCollection(Element, CurrentSiteName);
        }
    }
}
