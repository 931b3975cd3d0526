// Stand-in for Aspose.Slides: a presentation, converted by LibreOffice (Impress).
using System.IO;
using Aspose.Slides.Export;

namespace Aspose.Slides
{
    public class Presentation
    {
        private readonly byte[] _content;

        public Presentation(string file)
        {
            _content = File.ReadAllBytes(file);
        }

        /// <summary>
        /// One page per slide (LibreOffice tells the presentation's format from its content).
        /// </summary>
        public void Save(string fname, SaveFormat format)
        {
            File.WriteAllBytes(fname, Tools.ConvertWithLibreOffice(_content, "presentation", null, "pdf:impress_pdf_Export"));
        }
    }
}
