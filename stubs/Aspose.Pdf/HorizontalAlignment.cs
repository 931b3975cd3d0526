// Stand-in for Aspose.Pdf: where a stamp sits across the page.
namespace Aspose.Pdf
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }
}
