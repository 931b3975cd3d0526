/*
 * Builds metadata XML by hand with a StringBuilder and writes it to a .xml file beside the given
 * name, returning that path. Each metadata key becomes an element name with its escaped value as
 * text. Barcodes, when given, are nested under a barcodes element, each with value and type
 * children.
 */
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.Metadata
{
    /// <summary>
    /// Writes metadata as flat XML under a "zenmebex" root.
    /// </summary>
    public class XmlMetadataGenerator : IMetadataGenerator
    {
        public string Generate(string filename, IDictionary<string, string> metadata, IList<Barcode> barcodes = null)
        {
            var result = Path.ChangeExtension(filename, "xml");

            File.WriteAllText(result, PrepareXml(metadata, barcodes));

            return result;
        }

        private string PrepareXml(IDictionary<string, string> metadata, IList<Barcode> barcodes)
        {
            var xml = new StringBuilder();

            xml.AppendLine("<zenmebex>");
            foreach (var pair in metadata)
            {
                // Keys are written unescaped as element names, so they must already be valid XML
                // names. Values go through SecurityElement.Escape, so A&B becomes A&amp;B.
                xml.AppendFormat("\t<{0}>{1}</{0}>", pair.Key, SecurityElement.Escape(pair.Value)).AppendLine();
            }
            
            if (barcodes != null)
            {
                xml.AppendLine("\t<barcodes>");    
                foreach (var barcode in barcodes)
                {
                    xml.AppendLine("\t\t<barcode>");
                    xml.AppendFormat("\t\t\t<{0}>{1}</{0}>", "value", SecurityElement.Escape(barcode.Value)).AppendLine();
                    xml.AppendFormat("\t\t\t<{0}>{1}</{0}>", "type", barcode.Type).AppendLine();
                    xml.AppendLine("\t\t</barcode>");
                }
                xml.AppendLine("\t</barcodes>");
            }

            xml.Append("</zenmebex>");

            return xml.ToString();
        }
    }
}
