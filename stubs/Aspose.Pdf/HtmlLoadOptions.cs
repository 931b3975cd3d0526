// Stand-in for Aspose.Pdf: loads an HTML page, converted by LibreOffice (Writer).
using System.IO;

namespace Aspose.Pdf
{
    public class HtmlLoadOptions : LoadOptions
    {
        /// <summary>
        /// Writer's own HTML import: its Writer/Web import dropped headings when printed to PDF.
        /// </summary>
        internal override byte[] ToPdf(Stream stream)
        {
            return Tools.ConvertWithLibreOffice(ReadAll(stream), "document.html", "HTML (StarWriter)", "pdf:writer_pdf_Export");
        }
    }
}
