using System;
using GdPicture14;
using ZenmeBex.Ocr.Core.Extensions;

namespace ZenmeBex.Ocr.Core.FileReader
{
    /// <summary>
    /// Reader for the pages of a TIFF file, or the one page of a JPEG file, based on GdPicture library.
    /// </summary>
    public class ImageReader : IFileReader, IDisposable
    {
        private readonly GdPictureImaging _gdImaging;
        /// <summary>
        /// One image for the whole file; selecting a TIFF page replaces its pixels, so an id handed
        /// out is valid only until the next page is asked for.
        /// </summary>
        private readonly int _imageId;
        private readonly bool _isTiff;

        private ImageReader(GdPictureImaging gdImaging, int imageId, bool isTiff)
        {
            _gdImaging = gdImaging;
            _imageId = imageId;
            _isTiff = isTiff;
        }

        public static ImageReader Create(GdPictureImaging gdImaging, string filePath, bool isTiff)
        {
            var imageId = gdImaging.CreateGdPictureImageFromFile(filePath);
            gdImaging.AssertStatus("Failed to load image. Error: {0}");

            return new ImageReader(gdImaging, imageId, isTiff);
        }

        public int GetPageCount()
        {
            if (!_isTiff)
            {
                return 1;
            }

            var pageCount = _gdImaging.TiffGetPageCount(_imageId);
            _gdImaging.AssertStatus("Failed to get TIFF page count. Error: {0}");

            return pageCount;
        }

        /// <summary>
        /// Pages count from 1.
        /// </summary>
        public int GetPageImageId(int pageNumber)
        {
            if (_isTiff)
            {
                _gdImaging.TiffSelectPage(_imageId, pageNumber).Assert("Failed to select TIFF page. Error: {0}");
            }

            return _imageId;
        }

        /// <summary>
        /// Release failures are ignored here so disposing never throws.
        /// </summary>
        public void Dispose()
        {
            _gdImaging.ReleaseGdPictureImage(_imageId);
        }
    }
}
