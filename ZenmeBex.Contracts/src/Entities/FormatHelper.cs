/*
 * Sorts output formats into three OCR groups using fixed arrays, and offers extension methods that
 * test group membership or get a file extension.
 */
using System.Linq;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Entities
{
    public static class FormatHelper
    {
        /// <summary>
        /// A format in none of the arrays makes all three Is checks false.
        /// </summary>
        public static Format[] WITHOUT_OCR = { Format.Pdf, Format.Jpg, Format.Tiff };
        public static Format[] ABBYY_OCR = { Format.Excel, Format.Excel2005, Format.PdfA, Format.PdfC, Format.PowerPoint, Format.Rtf, Format.Text, Format.Word, Format.Word2005 };
        public static Format[] ZENMEBEX_OCR = { Format.OdPdf, Format.OdPdfA, Format.OdPdfC, Format.OdText, Format.OdTiff, Format.OdWord };

        public static bool IsWithoutOcr(this Format format)
        {
            // Linear search of the array; for example, Format.Pdf is true here and false for both
            // OCR checks.
            return WITHOUT_OCR.Contains(format);
        }

        public static bool IsAbbyyOcr(this Format format)
        {
            return ABBYY_OCR.Contains(format);
        }

        public static bool IsZenmeBexOcr(this Format format)
        {
            return ZENMEBEX_OCR.Contains(format);
        }

        /// <summary>
        /// File extension (without the dot) of an output format.
        /// </summary>
        public static string FileExtension(this Format format)
        {
            return FileUtils.FileExtension(format);
        }
    }
}
