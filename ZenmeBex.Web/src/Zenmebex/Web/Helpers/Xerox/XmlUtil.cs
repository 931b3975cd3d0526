/*
 * Turns an XML element into a typed object with XmlSerializer. One serializer is reused per root
 * type and extra-type list, taken from a process-wide cache keyed by assembly-qualified names.
 */
using System;
using System.Collections.Concurrent;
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

        /// <summary>
        /// XmlSerializer built with extra types generates a new assembly on every construction and
        /// never reuses it, so each serializer is kept here.
        /// </summary>
        private static readonly ConcurrentDictionary<string, XmlSerializer> Serializers = new ConcurrentDictionary<string, XmlSerializer>();

        private static string SerializerKey(Type type, Type[] extraTypes)
        {
            var key = type.AssemblyQualifiedName;
            if (extraTypes != null)
            {
                foreach (var extra in extraTypes)
                {
                    // Order counts and null entries keep their slot. For example, {A, null} gives
                    // root|A| and {A} gives root|A, so they get separate serializers. A null array
                    // keys the same as an empty one.
                    key += "|" + (extra == null ? string.Empty : extra.AssemblyQualifiedName);
                }
            }
            return key;
        }

        public static T Deserialize<T>(XmlElement element, Type[] extraTypes)
        {
            var serializer = Serializers.GetOrAdd(SerializerKey(typeof(T), extraTypes), _ => new XmlSerializer(typeof(T), extraTypes));
            using (var reader = new XmlNodeReader(element))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
