/*
 * Toner colours with Undefined as 0, so Cyan to Black are 1 to 4.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum CmykColor
    {
        Undefined,

        Cyan,

        Magenta,

        Yellow,

        Black
    }
}
