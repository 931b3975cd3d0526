// Stand-in for Aspose.Slides: the formats a presentation can be saved as.
namespace Aspose.Slides.Export
{
    public enum SaveFormat
    {
        Pdf
    }
}
