// Stand-in for GdPicture14: GdPictureImaging, the image calls of the OCR core, on System.Drawing bitmaps.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BitMiracle.LibTiff.Classic;

namespace GdPicture14
{
    public partial class GdPictureImaging : IDisposable
    {
        /// <summary>
        /// Below this share of dark pixels (darker than mid grey) a page counts as blank: 0.05 %, about
        /// 1900 pixels of a letter page at 200 dpi, where one short line of text has more.
        /// </summary>
        private const double BlankDarkShare = 0.0005;

        private GdPictureStatus _status = GdPictureStatus.OK;

        public GdPictureStatus GetStat()
        {
            return _status;
        }

        /// <summary>
        /// Loads a JPEG (System.Drawing) or TIFF file (LibTiff.NET, first page selected) as a new image.
        /// Returns 0 with an error status when the file can't be read.
        /// </summary>
        public int CreateGdPictureImageFromFile(string filePath)
        {
            try
            {
                Bitmap bitmap;
                if (IsTiff(filePath))
                {
                    bitmap = ReadTiffPage(filePath, 1);
                }
                else
                {
                    using (var image = Image.FromStream(new MemoryStream(File.ReadAllBytes(filePath))))
                    {
                        bitmap = ImageStore.ToRgb(image);
                    }
                }

                var id = ImageStore.Add(bitmap);
                lock (TiffSources)
                {
                    if (IsTiff(filePath))
                    {
                        TiffSources[id] = filePath;
                    }
                }

                _status = GdPictureStatus.OK;
                return id;
            }
            catch (Exception)
            {
                _status = GdPictureStatus.GenericError;
                return 0;
            }
        }

        public int GetWidth(int imageId)
        {
            var bitmap = Find(imageId);
            return bitmap == null ? 0 : bitmap.Width;
        }

        public int GetHeight(int imageId)
        {
            var bitmap = Find(imageId);
            return bitmap == null ? 0 : bitmap.Height;
        }

        /// <summary>
        /// True when fewer than 0.05 % of the pixels are darker than mid grey.
        /// </summary>
        public bool IsBlank(int imageId)
        {
            var bitmap = Find(imageId);
            if (bitmap == null)
            {
                return false;
            }

            var pixels = ImageStore.Pixels(bitmap);
            long dark = 0;
            for (var i = 0; i < pixels.Length; i += 3)
            {
                if (pixels[i] * 114 + pixels[i + 1] * 587 + pixels[i + 2] * 299 < 128000)
                {
                    dark++;
                }
            }

            return dark < BlankDarkShare * bitmap.Width * bitmap.Height;
        }

        public GdPictureStatus ReleaseGdPictureImage(int imageId)
        {
            lock (TiffSources)
            {
                TiffSources.Remove(imageId);
            }

            _status = ImageStore.Remove(imageId) ? GdPictureStatus.OK : GdPictureStatus.InvalidParameter;
            return _status;
        }

        public int CreateClonedGdPictureImage(int imageId)
        {
            var bitmap = Find(imageId);
            return bitmap == null ? 0 : ImageStore.Add(ImageStore.ToRgb(bitmap));
        }

        /// <summary>
        /// A new image of the given part (in pixels) of the image; the part is cut to the image's bounds.
        /// </summary>
        public int CreateClonedGdPictureImageArea(int imageId, int left, int top, int width, int height)
        {
            var bitmap = Find(imageId);
            if (bitmap == null)
            {
                return 0;
            }

            var area = Rectangle.Intersect(new Rectangle(left, top, width, height), new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            if (area.Width <= 0 || area.Height <= 0)
            {
                _status = GdPictureStatus.InvalidParameter;
                return 0;
            }

            return ImageStore.Add(ImageStore.ToRgb(bitmap, area));
        }

        public void Dispose()
        {
        }

        private Bitmap Find(int imageId)
        {
            var bitmap = ImageStore.Get(imageId);
            _status = bitmap == null ? GdPictureStatus.InvalidParameter : GdPictureStatus.OK;
            return bitmap;
        }

        private static bool IsTiff(string filePath)
        {
            var extension = Path.GetExtension(filePath).ToLowerInvariant();
            return extension == ".tif" || extension == ".tiff";
        }

        /// <summary>
        /// One page (1-based) of a TIFF file as a 24-bit bitmap with the file's resolution.
        /// </summary>
        private static Bitmap ReadTiffPage(string filePath, int pageNumber)
        {
            using (var tiff = Tiff.Open(filePath, "r"))
            {
                if (tiff == null || !tiff.SetDirectory((short)(pageNumber - 1)))
                {
                    throw new IOException("Can't read page " + pageNumber + " of " + filePath);
                }

                var width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                var height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                var raster = new int[width * height];
                if (!tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
                {
                    throw new IOException("Can't read page " + pageNumber + " of " + filePath);
                }

                var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                var dpiX = tiff.GetField(TiffTag.XRESOLUTION);
                var dpiY = tiff.GetField(TiffTag.YRESOLUTION);
                bitmap.SetResolution(dpiX == null ? 200 : dpiX[0].ToFloat(), dpiY == null ? 200 : dpiY[0].ToFloat());
                var data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                try
                {
                    var row = new byte[width * 3];
                    for (var y = 0; y < height; y++)
                    {
                        for (var x = 0; x < width; x++)
                        {
                            var abgr = raster[y * width + x];
                            row[x * 3] = (byte)Tiff.GetB(abgr);
                            row[x * 3 + 1] = (byte)Tiff.GetG(abgr);
                            row[x * 3 + 2] = (byte)Tiff.GetR(abgr);
                        }

                        System.Runtime.InteropServices.Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
                    }
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }

                return bitmap;
            }
        }
    }
}
