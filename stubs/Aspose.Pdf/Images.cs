// Stand-in for Aspose.Pdf: decodes images with System.Drawing for PDFsharp.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Aspose.Pdf
{
    internal static class Images
    {
        /// <summary>
        /// Any image System.Drawing reads (first frame), as PNG with its alpha scaled by the opacity.
        /// </summary>
        public static MemoryStream ToPng(Stream stream, double opacity)
        {
            using (var source = new Bitmap(stream))
            using (var target = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb))
            {
                if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
                {
                    target.SetResolution(source.HorizontalResolution, source.VerticalResolution);
                }
                using (var graphics = Graphics.FromImage(target))
                using (var attributes = new ImageAttributes())
                {
                    attributes.SetColorMatrix(new ColorMatrix { Matrix33 = (float)opacity });
                    graphics.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
                }

                var png = new MemoryStream();
                target.Save(png, ImageFormat.Png);
                png.Position = 0;
                return png;
            }
        }
    }
}
