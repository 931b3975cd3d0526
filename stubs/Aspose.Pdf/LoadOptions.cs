// Stand-in for Aspose.Pdf: how a document of another format is loaded.
using System.IO;

namespace Aspose.Pdf
{
    public abstract class LoadOptions
    {
        /// <summary>
        /// The content read from the stream, converted to PDF.
        /// </summary>
        internal abstract byte[] ToPdf(Stream stream);

        internal static byte[] ReadAll(Stream stream)
        {
            using (var content = new MemoryStream())
            {
                stream.CopyTo(content);
                return content.ToArray();
            }
        }
    }
}
