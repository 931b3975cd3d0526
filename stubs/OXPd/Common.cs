// Stand-in for the HP OXPd SDK (OXPdLib), namespace OXPd.Common: only the members the code calls.
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace OXPd.Common
{
    public enum Binding
    {
        BASIC_HTTP,
        BASIC_HTTPS,
        HTTP,
        Plain,
        Soap12,
        WCF_WS_HTTP_8742_Local
    }

    /// <summary>
    /// Acknowledgement of a notification.
    /// </summary>
    public enum Ack
    {
        OK
    }

    public class LocalizedString
    {
        public string code { get; set; }
        public string value { get; set; }
    }

    public class KeyValuePair
    {
        public string key { get; set; }
        public string valueString { get; set; }
    }

    public class WebResource
    {
        public string uri { get; set; }
        public Binding binding { get; set; }
    }

    public class WebResourceWithTimeout : WebResource
    {
        public ushort connectionTimeout { get; set; }
        public ushort responseTimeout { get; set; }
    }

    public class WebResourceWithTimeoutAndRetry : WebResourceWithTimeout
    {
        public ushort retryInterval { get; set; }
        public ushort maxConsecutiveRetries { get; set; }
    }

    public class BrowserTargetCommon
    {
        public WebResource webApplication { get; set; }
    }

    /// <summary>
    /// The XML payload of a notification, kept as its elements.
    /// </summary>
    public class XMLElementContainer
    {
        [XmlAnyElement]
        public XmlElement[] Any { get; set; }

        public override string ToString()
        {
            return string.Concat((Any ?? new XmlElement[0]).Select(e => e.OuterXml));
        }
    }

    /// <summary>
    /// XML (de)serialization of the SDK's and the LEDM schema types.
    /// </summary>
    public static class Serializer<T>
    {
        public static T FromXml(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static string ToXml(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }
    }
}
