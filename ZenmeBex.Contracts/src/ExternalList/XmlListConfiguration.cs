/*
 * Names the item element and the key and value parts for ReloadXmlFile. Attribute chooses
 * attributes instead of child elements.
 */
namespace ZenmeBex.Contracts.ExternalList
{
    public class XmlListConfiguration : ExternalListConfiguration
    {
        public string Item { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public bool Attribute { get; set; }
    }
}
