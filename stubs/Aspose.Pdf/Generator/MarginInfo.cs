// Stand-in for Aspose.Pdf.Generator: page margins in points.
namespace Aspose.Pdf.Generator
{
    public class MarginInfo
    {
        public float Left { get; set; }

        public float Right { get; set; }

        public float Top { get; set; }

        public float Bottom { get; set; }
    }
}
