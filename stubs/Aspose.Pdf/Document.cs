// Stand-in for Aspose.Pdf: a PDF document; its pages are opened with PDFsharp when asked for.
using System.IO;
using PdfSharp.Pdf.IO;

namespace Aspose.Pdf
{
    public class Document
    {
        private readonly byte[] _content;
        private PdfSharp.Pdf.PdfDocument _pdf;
        private PageCollection _pages;

        public Document(string filename)
        {
            _content = File.ReadAllBytes(filename);
        }

        public Document(Stream input, LoadOptions options)
        {
            _content = options.ToPdf(input);
        }

        public PageCollection Pages
        {
            get
            {
                if (_pages == null)
                {
                    _pdf = PdfReader.Open(new MemoryStream(_content), PdfDocumentOpenMode.Modify);
                    _pages = new PageCollection(_pdf);
                }
                return _pages;
            }
        }

        /// <summary>
        /// The content as loaded, or as PDFsharp writes it once the pages were opened.
        /// </summary>
        public void Save(string outputFileName)
        {
            if (_pdf == null)
            {
                File.WriteAllBytes(outputFileName, _content);
            }
            else
            {
                _pdf.Save(outputFileName);
            }
        }
    }
}
