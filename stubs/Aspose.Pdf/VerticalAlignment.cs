// Stand-in for Aspose.Pdf: where a stamp sits down the page.
namespace Aspose.Pdf
{
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom
    }
}
