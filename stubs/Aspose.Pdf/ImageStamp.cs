// Stand-in for Aspose.Pdf: a stamp of an image (any format System.Drawing reads), drawn with PDFsharp.
using System.IO;
using PdfSharp.Drawing;

namespace Aspose.Pdf
{
    public class ImageStamp : Stamp
    {
        private readonly Stream _stream;
        private XImage _image;

        public ImageStamp(Stream imageStream)
        {
            _stream = imageStream;
        }

        /// <summary>
        /// The image is read at the first page stamped, with the opacity set by then, at its own resolution.
        /// </summary>
        internal override XSize Measure(XGraphics graphics)
        {
            if (_image == null)
            {
                _image = XImage.FromStream(Images.ToPng(_stream, Opacity));
            }
            return new XSize(_image.PointWidth, _image.PointHeight);
        }

        internal override void Draw(XGraphics graphics, XRect area)
        {
            graphics.DrawImage(_image, area);
        }
    }
}
