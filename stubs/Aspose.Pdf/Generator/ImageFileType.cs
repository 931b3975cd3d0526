// Stand-in for Aspose.Pdf.Generator: the formats an image file can have.
namespace Aspose.Pdf.Generator
{
    public enum ImageFileType
    {
        Jpeg,
        Png,
        Gif,
        Bmp,
        Tiff
    }
}
