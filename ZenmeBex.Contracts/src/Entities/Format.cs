/*
 * Output document formats, marked LocalizableEnum, numbered by position from Word (0).
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    [LocalizableEnum]
    public enum Format
    {
        Word,

        Excel,

        PowerPoint,

        Pdf,

        PdfA,

        PdfC,

        Rtf,

        Text,

        Jpg,

        Tiff,

        Word2005,

        Excel2005,

        OdPdf,

        OdPdfA,

        OdPdfC,

        OdText,

        OdTiff,

        OdWord,

        /// <summary>
        /// Xml is implicitly 18, so B_SearchablePdfNoImages = 19 below continues the numbering
        /// without a gap.
        /// </summary>
        Xml,

        // Formats the scan back end's OCR (001 ZenmeBexOcrHelper) also knows.
        B_SearchablePdfNoImages = 19,

        B_Searchable = 20
    }
}
