using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum RemoveBlankPagesType
    {
        /// <summary>
        /// IncludeAll keeps every page; the other two choose where blank pages are found.
        /// </summary>
        IncludeAll,

        UseDevice,

        UseOcr,

        // Name the scan back end's OCR (001) uses.
        DELETE_PAGES = UseOcr,

        // Name the Xerox scan template (016 Helpers/Xerox/XeroxScanTemplate) uses: the device drops them.
        Drop = UseDevice
    }
}
