/*
 * Writes scan metadata as a two-column CSV beside the given file, one name,value line per entry
 * plus an optional barcode line, and returns the path written.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.Metadata
{
    public class CsvMetadataGenerator : IMetadataGenerator
    {
        public string Generate(string filename, IDictionary<string, string> metadata, IList<Barcode> barcodes = null)
        {
            var stringBuilder = new StringBuilder();
            foreach (var key in metadata)
            {
                // Values holding a comma, quote or line break are quoted so they stay one field.
                stringBuilder.Append(key.Key).Append(",").AppendLine(QuoteValue(key.Value));
            }

            if (barcodes != null)
            {
                // All barcode values share one line after the barcode label, so values 123 and 456
                // give barcode,123,456. An empty list still writes "barcode,".
                stringBuilder.Append("barcode").Append(",").AppendLine(string.Join(",", barcodes.Select(e => e.Value)));
            }

            var path = Path.ChangeExtension(filename, "csv");
            File.WriteAllText(path, stringBuilder.ToString());

            return path;
        }

        private static string QuoteValue(string value)
        {
            if (value == null || value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }

            // Inner quotes are doubled and the whole value is wrapped, so a"b,c becomes "a""b,c".
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
