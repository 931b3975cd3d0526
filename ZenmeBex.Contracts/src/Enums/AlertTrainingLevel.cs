/*
 * Alert training levels, marked LocalizableEnum, from Undefined (0) to Management (6).
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum AlertTrainingLevel
    {
        Undefined,

        Other,

        Unknown,

        Untrained,

        Trained,

        FiledService,

        Management
    }
}
