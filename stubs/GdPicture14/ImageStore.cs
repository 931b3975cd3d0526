// Stand-in for GdPicture14: the images that GdPicture hands out by id, kept as 24-bit System.Drawing bitmaps.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace GdPicture14
{
    internal static class ImageStore
    {
        private static readonly Dictionary<int, Bitmap> Images = new Dictionary<int, Bitmap>();
        private static int _lastId;

        /// <summary>
        /// Ids are shared by GdPictureImaging, GdPicturePDF and GdPictureOCR, as the OCR core passes them
        /// from one to the other.
        /// </summary>
        public static int Add(Bitmap bitmap)
        {
            lock (Images)
            {
                _lastId++;
                Images[_lastId] = bitmap;
                return _lastId;
            }
        }

        public static Bitmap Get(int id)
        {
            lock (Images)
            {
                Images.TryGetValue(id, out var bitmap);
                return bitmap;
            }
        }

        public static void Replace(int id, Bitmap bitmap)
        {
            lock (Images)
            {
                Images[id].Dispose();
                Images[id] = bitmap;
            }
        }

        public static bool Remove(int id)
        {
            lock (Images)
            {
                if (!Images.TryGetValue(id, out var bitmap))
                {
                    return false;
                }

                bitmap.Dispose();
                Images.Remove(id);
                return true;
            }
        }

        /// <summary>
        /// Taken for images that don't say their resolution (JPEG files may not), as for a scan.
        /// </summary>
        private const float DefaultDpi = 200;

        /// <summary>
        /// A 24-bit copy of the image (or of the given part of it) at the given resolution; a resolution of
        /// 0 keeps the image's own.
        /// </summary>
        public static Bitmap ToRgb(Image image, Rectangle? area = null, float dpiX = 0, float dpiY = 0)
        {
            var source = area ?? new Rectangle(0, 0, image.Width, image.Height);
            var bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
            dpiX = dpiX > 0 ? dpiX : image.HorizontalResolution > 1 ? image.HorizontalResolution : DefaultDpi;
            dpiY = dpiY > 0 ? dpiY : image.VerticalResolution > 1 ? image.VerticalResolution : DefaultDpi;
            bitmap.SetResolution(dpiX, dpiY);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                graphics.DrawImage(image, new Rectangle(0, 0, source.Width, source.Height), source, GraphicsUnit.Pixel);
            }

            return bitmap;
        }

        /// <summary>
        /// The 24-bit pixels, row by row (blue, green, red), without the padding at the end of each row.
        /// </summary>
        public static byte[] Pixels(Bitmap bitmap)
        {
            var data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                var rowLength = bitmap.Width * 3;
                var pixels = new byte[rowLength * bitmap.Height];
                for (var y = 0; y < bitmap.Height; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * rowLength, rowLength);
                }

                return pixels;
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }
    }
}
