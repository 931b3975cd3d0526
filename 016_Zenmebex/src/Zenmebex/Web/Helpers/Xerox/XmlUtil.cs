using System;
using System.Xml;
using System.Xml.Serialization;

namespace ZenmeBex.Web.Helpers.Xerox
{
    /// <summary>
    /// Reads the XML documents that Xerox devices return inside their SOAP answers.
    /// </summary>
    public static class XmlUtil
    {
        /// <summary>Types of the device information document besides its root.</summary>
        public static readonly Type[] DeviceInfoTypes = { typeof(DeviceInformationVersion), typeof(InterfaceVersionType) };

        public static T Deserialize<T>(XmlElement element, Type[] extraTypes)
        {
            var serializer = new XmlSerializer(typeof(T), extraTypes);
            using (var reader = new XmlNodeReader(element))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
