/*
 * Metadata output kinds, with None as the default value 0.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum MetadataTypes
    {
        None,

        Json,

        Xml,

        Csv
    }
}
