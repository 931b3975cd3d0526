using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum PdfaType
    {
        /// <summary>
        /// PDF/A conformance level; None produces a normal PDF.
        /// </summary>
        PdfA1A,

        PdfA1B,

        PdfA2A,

        PdfA2U,

        PdfA3A,

        PdfA3U,

        None
    }
}
