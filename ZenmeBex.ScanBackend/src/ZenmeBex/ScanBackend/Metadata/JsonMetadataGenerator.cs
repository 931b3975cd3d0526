/*
 * Writes metadata and any barcodes as one JSON object to a .json file beside the given file name,
 * and returns that path.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.Metadata
{
    public class JsonMetadataGenerator : IMetadataGenerator
    {
        public string Generate(string filename, IDictionary<string, string> metadata, IList<Barcode> barcodes = null)
        {
            IDictionary<string,object> parameters = new Dictionary<string, object>();

            foreach (var key in metadata)
            {
                parameters.Add(key.Key, key.Value);
            }

            if (barcodes != null)
            {
                // If metadata already holds a "barcodes" key, Add throws ArgumentException.
                parameters.Add("barcodes", barcodes);
            }

            // For example, scan.pdf becomes scan.json, and an existing file there is overwritten.
            var path = Path.ChangeExtension(filename, "json");
            using (var sw = new StreamWriter(path))
            {
                var writer = new JsonTextWriter(sw);
                new JsonSerializer().Serialize(writer, parameters);
            }

            return path;
        }
    }
}
