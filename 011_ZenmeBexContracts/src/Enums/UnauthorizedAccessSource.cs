using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum UnauthorizedAccessSource
    {
        /// <summary>
        /// Where the refused access came from.
        /// </summary>
        Spooler,

        Authentication
    }
}
