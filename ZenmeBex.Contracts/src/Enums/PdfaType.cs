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

        None,

        // Archive variants the scan back end's OCR (001) also knows.
        PDFA_NORMAL = 7,

        PDFA_DIGGI_1 = 8,

        PDFA_DIGGI = 9,

        PDFA_AS_1 = 10,

        PDFA_AS = 11,

        PDFA_DIGGI_SB1 = 12
    }
}
