using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.ScanBackend
{
    /// <summary>
    /// Retrieve records from the scan file
    /// </summary>
    public interface IDescriptorParser
    {
        /// <summary>
        /// Retrieve records. Records must be sorted by page
        /// </summary>
        /// <param name="files">Input files</param>
        Descriptor Parse(IEnumerable<string> files);
    }
}
