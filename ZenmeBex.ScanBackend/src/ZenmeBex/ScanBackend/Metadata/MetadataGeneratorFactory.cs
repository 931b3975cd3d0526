/*
 * Picks a metadata writer from the metadata type in the output settings and runs it at once. It
 * returns the path written, or null when the type is none of Json, Xml or Csv. A new generator is
 * created on every call, so no state carries over between calls.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.Metadata
{
    public class MetadataGeneratorFactory
    {
        public static string Create(OutputSettings output, string filename, IDictionary<string, string> parameters)
        {
            // No barcodes are passed, so the chosen writer leaves out the barcode section.
            return Generator(output.Metadata).Generate(filename, parameters);
        }

        public static string CreateWithBarcodes(OutputSettings output, string filename, IDictionary<string, string> parameters, IList<Barcode> barcodes)
        {
            return Generator(output.Metadata).Generate(filename, parameters, barcodes);
        }

        private static IMetadataGenerator Generator(MetadataTypes type)
        {
            switch (type)
            {
                case MetadataTypes.Json:
                    return new JsonMetadataGenerator();
                case MetadataTypes.Xml:
                    return new XmlMetadataGenerator();
                case MetadataTypes.Csv:
                    return new CsvMetadataGenerator();
                default:
                    return new EmptyMetadataGenerator();
            }
        }
    }
}
