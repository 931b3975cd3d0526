// Stand-in for Aspose.Pdf.Generator: what a section shows, top to bottom.
using System.Collections.Generic;

namespace Aspose.Pdf.Generator
{
    public class Paragraphs
    {
        internal List<Image> Items { get; private set; }

        public Paragraphs()
        {
            Items = new List<Image>();
        }

        public void Add(Image paragraph)
        {
            Items.Add(paragraph);
        }
    }
}
