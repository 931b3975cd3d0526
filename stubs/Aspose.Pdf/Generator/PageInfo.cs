// Stand-in for Aspose.Pdf.Generator: a section's page size and margins in points; the stand-in starts
// from A4 portrait with one-inch margins.
namespace Aspose.Pdf.Generator
{
    public class PageInfo
    {
        public PageInfo()
        {
            PageWidth = 595;
            PageHeight = 842;
            Margin = new MarginInfo { Left = 72, Right = 72, Top = 72, Bottom = 72 };
        }

        public float PageWidth { get; set; }

        public float PageHeight { get; set; }

        public MarginInfo Margin { get; set; }
    }
}
