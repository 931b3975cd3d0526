using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;

namespace ZenmeBex.ScanBackend.Metadata
{
    /// <summary>
    /// Generate metada file for the given file. Only metadata are included
    /// </summary>
    public interface IMetadataGenerator
    {
        /// <summary>
        /// Generate metadata file for the given filename.
        /// </summary>
        /// <param name="metadata">Metadata which need to place in file</param>
        /// <param name="barcodes">Barcodes which belong to file. Null if not used.</param>
        string Generate(string filename, IDictionary<string, string> metadata, IList<Barcode> barcodes = null);
    }
}
