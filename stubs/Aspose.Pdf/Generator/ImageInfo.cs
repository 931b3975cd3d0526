// Stand-in for Aspose.Pdf.Generator: an image's source and size.
using System.IO;
using PdfSharp.Drawing;

namespace Aspose.Pdf.Generator
{
    public class ImageInfo
    {
        public ImageFileType ImageFileType { get; set; }

        /// <summary>Read from its start when the document is saved.</summary>
        public Stream ImageStream { get; set; }

        /// <summary>Width in points; the height follows the aspect ratio. 0: not fixed.</summary>
        public float FixWidth { get; set; }

        /// <summary>Height in points; the width follows the aspect ratio. 0: not fixed.</summary>
        public float FixHeight { get; set; }

        /// <summary>
        /// PDFsharp reads JPEG, PNG and BMP itself; GIF and TIFF are decoded by System.Drawing first.
        /// </summary>
        internal XImage Load()
        {
            if (ImageStream.CanSeek)
            {
                ImageStream.Position = 0;
            }
            return ImageFileType == ImageFileType.Gif || ImageFileType == ImageFileType.Tiff
                ? XImage.FromStream(Images.ToPng(ImageStream, 1))
                : XImage.FromStream(ImageStream);
        }
    }
}
