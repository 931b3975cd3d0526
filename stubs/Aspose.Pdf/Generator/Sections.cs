// Stand-in for Aspose.Pdf.Generator: the sections of a document.
using System.Collections.Generic;

namespace Aspose.Pdf.Generator
{
    public class Sections
    {
        internal List<Section> Items { get; private set; }

        public Sections()
        {
            Items = new List<Section>();
        }

        public Section Add()
        {
            var section = new Section();
            Items.Add(section);
            return section;
        }
    }
}
