// Stand-in for GdPicture14: GdPicturePDF's page reading (text, images, rendering), handed on to poppler.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GdPicture14
{
    public partial class GdPicturePDF
    {
        /// <summary>
        /// The images of a page as "pdfimages -list" shows them, kept while the document is unchanged.
        /// </summary>
        private List<PageImageInfo> _pageImages;
        private int _pageImagesVersion = -1;
        private int _pageImagesPage;

        /// <summary>
        /// True when pdftotext finds text on the selected page. The argument is not used here.
        /// </summary>
        public bool PageHasText(bool option)
        {
            if (SelectedPage() == null)
            {
                return false;
            }

            var result = Tools.Run("pdftotext", Range(_pageNumber) + Tools.Quote(ContentFile()) + " -");
            _status = result.ExitCode == 0 ? GdPictureStatus.OK : GdPictureStatus.GenericError;
            return result.Output.Trim().Length > 0;
        }

        public int GetPageImageCount()
        {
            var images = PageImages();
            return images == null ? 0 : images.Count;
        }

        /// <summary>
        /// Index from 0.
        /// </summary>
        public GdPictureStatus GetPageImageSize(int imageIndex, ref int width, ref int height)
        {
            var image = PageImage(imageIndex);
            if (image != null)
            {
                width = image.Width;
                height = image.Height;
            }

            return _status;
        }

        /// <summary>
        /// Index from 0; the resolution at which the image is shown on the page.
        /// </summary>
        public GdPictureStatus GetPageImageResolution(int imageIndex, ref float dpiX, ref float dpiY)
        {
            var image = PageImage(imageIndex);
            if (image != null)
            {
                dpiX = image.DpiX;
                dpiY = image.DpiY;
            }

            return _status;
        }

        /// <summary>
        /// Number from 1; the image as stored, as a new 24-bit image at its resolution on the page.
        /// </summary>
        public int ExtractPageImage(int imageNumber)
        {
            var image = PageImage(imageNumber - 1);
            if (image == null)
            {
                return 0;
            }

            var prefix = Path.Combine(ScratchFolder(), "image");
            var result = Tools.Run("pdfimages", Range(_pageNumber) + "-png " + Tools.Quote(ContentFile()) + " " + Tools.Quote(prefix));
            var file = prefix + "-" + image.Number.ToString("000") + ".png";
            if (result.ExitCode != 0 || !File.Exists(file))
            {
                _status = GdPictureStatus.GenericError;
                return 0;
            }

            try
            {
                return Load(file, image.DpiX, image.DpiY);
            }
            finally
            {
                foreach (var written in Directory.GetFiles(ScratchFolder(), "image-*.png"))
                {
                    File.Delete(written);
                }
            }
        }

        /// <summary>
        /// The selected page rendered by pdftoppm at the given resolution, as a new image. The form
        /// fields flag is not used here; the pixel format is 24-bit.
        /// </summary>
        public int RenderPageToGdPictureImage(float dpi, bool renderFormFields, PixelFormat pixelFormat)
        {
            if (SelectedPage() == null)
            {
                return 0;
            }

            var file = RenderPage(ContentFile(), _pageNumber, dpi, Path.Combine(ScratchFolder(), "page"));
            if (file == null)
            {
                _status = GdPictureStatus.GenericError;
                return 0;
            }

            try
            {
                return Load(file, dpi, dpi);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Renders one page of the file to a PNG file (the prefix plus ".png"); null when pdftoppm fails.
        /// </summary>
        private static string RenderPage(string pdfFile, int pageNumber, float dpi, string prefix)
        {
            var result = Tools.Run("pdftoppm", Range(pageNumber) + "-r " + dpi.ToString(CultureInfo.InvariantCulture)
                + " -png -singlefile " + Tools.Quote(pdfFile) + " " + Tools.Quote(prefix));
            return result.ExitCode == 0 && File.Exists(prefix + ".png") ? prefix + ".png" : null;
        }

        private int Load(string file, float dpiX, float dpiY)
        {
            using (var image = Image.FromStream(new MemoryStream(File.ReadAllBytes(file))))
            {
                _status = GdPictureStatus.OK;
                return ImageStore.Add(ImageStore.ToRgb(image, null, dpiX, dpiY));
            }
        }

        private PageImageInfo PageImage(int index)
        {
            var images = PageImages();
            if (images == null || index < 0 || index >= images.Count)
            {
                _status = GdPictureStatus.InvalidParameter;
                return null;
            }

            _status = GdPictureStatus.OK;
            return images[index];
        }

        /// <summary>
        /// The images of the selected page; soft masks and stencils are not counted.
        /// </summary>
        private List<PageImageInfo> PageImages()
        {
            if (SelectedPage() == null)
            {
                return null;
            }

            if (_pageImagesVersion != _version || _pageImagesPage != _pageNumber)
            {
                var result = Tools.Run("pdfimages", Range(_pageNumber) + "-list " + Tools.Quote(ContentFile()));
                if (result.ExitCode != 0)
                {
                    _status = GdPictureStatus.GenericError;
                    return null;
                }

                // page num type width height color comp bpc enc interp object ID x-ppi y-ppi size ratio
                _pageImages = result.Output.Split('\n').Skip(2)
                    .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    .Where(c => c.Length >= 14 && c[2] == "image")
                    .Select(c => new PageImageInfo
                    {
                        Number = int.Parse(c[1], CultureInfo.InvariantCulture),
                        Width = int.Parse(c[3], CultureInfo.InvariantCulture),
                        Height = int.Parse(c[4], CultureInfo.InvariantCulture),
                        DpiX = float.Parse(c[12], CultureInfo.InvariantCulture),
                        DpiY = float.Parse(c[13], CultureInfo.InvariantCulture)
                    })
                    .ToList();
                _pageImagesVersion = _version;
                _pageImagesPage = _pageNumber;
            }

            _status = GdPictureStatus.OK;
            return _pageImages;
        }

        private string ScratchFolder()
        {
            if (_scratchFolder == null)
            {
                _scratchFolder = Tools.CreateScratchFolder();
            }

            return _scratchFolder;
        }

        private static string Range(int pageNumber)
        {
            return "-f " + pageNumber + " -l " + pageNumber + " ";
        }

        private class PageImageInfo
        {
            public int Number;
            public int Width;
            public int Height;
            public float DpiX;
            public float DpiY;
        }
    }
}
