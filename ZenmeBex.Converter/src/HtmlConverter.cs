/*
 * Parses an HTML stream into an Aspose.Pdf document using HtmlLoadOptions, then saves it to the
 * result path.
 */
using System.IO;
using Aspose.Pdf;

namespace ZenmeBex.Converter
{
    class HtmlConverter : IDocumentConverter
    {
        public bool Convert(Stream stream, string filename)
        {
            var htmlLoadOptions = new HtmlLoadOptions();
            var htmlConverter = new Document(stream, htmlLoadOptions);
            htmlConverter.Save(filename);
            return true;
        }
    }
}
