/*
 * An XML formatter for Web API that uses XmlSerializer instead of the data contract serializer. It
 * writes indented UTF-8 with an XML declaration and no byte order mark.
 */
using System.Net.Http.Formatting;
using System.Text;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Net.Http;
using System.Xml;

namespace ZenmeBex.Web {
    internal class MyXmlMediaTypeFormatter : XmlMediaTypeFormatter {
        public MyXmlMediaTypeFormatter() {
            UseXmlSerializer = true;
        }
        protected override XmlWriter CreateXmlWriter(System.IO.Stream writeStream, HttpContent content) {
            XmlWriterSettings settings = new XmlWriterSettings {
                OmitXmlDeclaration = false,
                Indent = true,
                Encoding = new UTF8Encoding(false),       // Don't emit BOM
                CloseOutput = false
            };
            return XmlWriter.Create(writeStream, settings);
        }
    }
}
