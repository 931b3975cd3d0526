// Stand-in for GdPicture14: GdPicturePDF's OCR, a text layer from Debian's tesseract laid over each page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace GdPicture14
{
    public partial class GdPicturePDF
    {
        /// <summary>
        /// The languages and resource folder of the last OCR run in this process; pages whose content is
        /// replaced by a redaction are read again with them.
        /// </summary>
        private static string _lastLanguages = "eng";
        private static string _lastResourceFolder;

        /// <summary>
        /// Kept, not applied: pages are read as they face.
        /// </summary>
        public GdPictureStatus SetOcrPageOrientationDetection(bool enable)
        {
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// Renders each page ("*" for all, or page numbers separated by commas) at the resolution,
        /// has tesseract read it in the languages ("eng+deu") and lays the recognised words over the
        /// page as invisible text, so the page keeps its look and its text can be searched and
        /// extracted. Pages are read one after the other; the thread count, character whitelist, mode
        /// and the last two arguments are not used here.
        /// </summary>
        public GdPictureStatus OcrPages(string pages, int threadCount, string languages, string resourceFolder, string whitelist,
            float dpi, OCRMode mode, int option, bool parallel)
        {
            if (_document == null)
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            var numbers = pages == "*"
                ? Enumerable.Range(1, _document.PageCount).ToList()
                : pages.Split(',').Select(p => int.Parse(p.Trim())).ToList();
            _lastLanguages = languages;
            _lastResourceFolder = resourceFolder;
            try
            {
                var file = ContentFile();
                var layers = numbers.Select(n => ReadPage(file, n, dpi, languages, resourceFolder)).ToList();
                for (var i = 0; i < numbers.Count; i++)
                {
                    AddTextLayer(_document.Pages[numbers[i] - 1], layers[i]);
                }

                Changed();
                return _status = GdPictureStatus.OK;
            }
            catch (InvalidOperationException)
            {
                return _status = GdPictureStatus.GenericError;
            }
        }

        /// <summary>
        /// A text-only PDF page with the words tesseract reads on the page of the file.
        /// </summary>
        private byte[] ReadPage(string pdfFile, int pageNumber, float dpi, string languages, string resourceFolder)
        {
            var prefix = Path.Combine(ScratchFolder(), "ocr-" + pageNumber);
            var png = RenderPage(pdfFile, pageNumber, dpi, prefix);
            if (png == null)
            {
                throw new InvalidOperationException("pdftoppm could not render page " + pageNumber);
            }

            try
            {
                var layer = Tesseract.WriteTextLayer(png, prefix, languages, resourceFolder, dpi);
                var content = File.ReadAllBytes(layer);
                File.Delete(layer);
                return content;
            }
            finally
            {
                File.Delete(png);
            }
        }

        /// <summary>
        /// Draws the text-only page over the page, stretched to its size.
        /// </summary>
        private static void AddTextLayer(PdfPage page, byte[] textLayer)
        {
            using (var form = XPdfForm.FromStream(new MemoryStream(textLayer)))
            using (var graphics = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
            {
                graphics.DrawImage(form, 0, 0, page.Width.Point, page.Height.Point);
            }
        }
    }
}
