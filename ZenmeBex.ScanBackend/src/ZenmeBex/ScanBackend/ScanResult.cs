/*
 * Holds a scan's output documents together with a metadata dictionary and a metadata file path.
 */
using System.Collections.Generic;

namespace ZenmeBex.ScanBackend
{
    public class ScanResult
    {
        public Dictionary<string, string> Metadata { get; set; }

        public List<ScanBlock> Files { get; set; }

        public string MetadataPath { get; set; }
    }
}
