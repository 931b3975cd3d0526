/*
 * Metadata generator for settings with no recognised format: it writes no file and returns null
 * instead of a path.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.Metadata
{
    class EmptyMetadataGenerator : IMetadataGenerator
    {
        public string Generate(string filename, IDictionary<string, string> metadata, IList<Barcode> barcodes = null)
        {
            // Do nothing
            return null;
        }
    }
}
