/*
 * Ignores the file list and always returns a Descriptor whose properties are all null.
 */
using System.Collections.Generic;

namespace ZenmeBex.ScanBackend
{
    public class EmptyDescriptorParser : IDescriptorParser
    {
        public Descriptor Parse(IEnumerable<string> files)
        {
            return new Descriptor();
        }
    }
}
