// Stand-in for Aspose.Pdf: one page of a document.
namespace Aspose.Pdf
{
    public class Page
    {
        private readonly PdfSharp.Pdf.PdfPage _page;

        internal Page(PdfSharp.Pdf.PdfPage page)
        {
            _page = page;
        }

        /// <summary>
        /// Draws the stamp on the page at once (PDFsharp).
        /// </summary>
        public void AddStamp(Stamp stamp)
        {
            stamp.Put(_page);
        }
    }
}
