/*
 * Panel display choices, marked LocalizableEnum, with DefaultScan as 0.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum DisplaySettings
    {
        DefaultScan,

        DefaultPrint,

        OnlyPrint,

        OnlyScan,

        Intelligent
    }
}
