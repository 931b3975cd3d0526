// Stand-in for Aspose.Words: a word-processing document, converted by LibreOffice (Writer).
using System.IO;
using Aspose.Words.Saving;

namespace Aspose.Words
{
    public class Document
    {
        private const string PdfFormat = "pdf:writer_pdf_Export";

        private readonly byte[] _content;
        private readonly string _sourceName;
        private readonly string _inputFilter;

        public Document(Stream stream) : this(stream, new LoadOptions())
        {
        }

        public Document(Stream stream, LoadOptions loadOptions)
        {
            if (loadOptions.LoadFormat == LoadFormat.Mhtml)
            {
                _content = Mhtml.ToHtml(stream);
                _sourceName = "document.html";
                _inputFilter = "HTML (StarWriter)";
            }
            else
            {
                using (var content = new MemoryStream())
                {
                    stream.CopyTo(content);
                    _content = content.ToArray();
                }
                _sourceName = "document";
            }
        }

        /// <summary>
        /// The format comes from the extension: ".doc" gives Word 97-2003, any other PDF.
        /// </summary>
        public void Save(string fileName)
        {
            // Aspose.Words would save .docx or .html in those formats; here they become PDF.
            var format = Path.GetExtension(fileName).ToLowerInvariant() == ".doc" ? "doc:MS Word 97" : PdfFormat;
            File.WriteAllBytes(fileName, Tools.ConvertWithLibreOffice(_content, _sourceName, _inputFilter, format));
        }

        /// <summary>
        /// saveOptions is ignored here, unlike Aspose.Words, which applies them.
        /// </summary>
        public void Save(string fileName, PdfSaveOptions saveOptions)
        {
            File.WriteAllBytes(fileName, Tools.ConvertWithLibreOffice(_content, _sourceName, _inputFilter, PdfFormat));
        }
    }
}
