// Stand-in for Aspose.Pdf.Generator: an image paragraph.
namespace Aspose.Pdf.Generator
{
    public class Image
    {
        /// <summary>
        /// The image shows once it is added to the section's paragraphs.
        /// </summary>
        public Image(Section section)
        {
            ImageInfo = new ImageInfo();
        }

        public ImageInfo ImageInfo { get; private set; }
    }
}
