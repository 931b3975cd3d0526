/*
 * Plain settable data holder grouping string metadata pairs, a ScanBlock list and a path; all
 * properties start null.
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
