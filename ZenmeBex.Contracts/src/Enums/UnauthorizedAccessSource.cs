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

        Authentication,

        // Names the web application (016) uses.
        Barcode = 2
    }
}
