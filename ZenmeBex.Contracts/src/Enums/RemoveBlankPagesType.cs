/*
 * Blank page handling choices; IncludeAll is 0 and the default.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum RemoveBlankPagesType
    {
        IncludeAll,

        UseDevice,

        UseOcr
    }
}
