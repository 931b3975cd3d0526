/*
 * Wraps one page image, held by its GdPicture image ID, together with its page number and the
 * barcodes found on it, and answers size and blankness questions by asking the shared imaging
 * object about that ID.
 */
using System.Collections.Generic;
using GdPicture14;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Export
{
    public class GdPicturePage
    {
        private readonly GdPictureImaging _gdImaging;
        /// <summary>
        /// Null until IsBlank is first read; after that it holds the cached result, so the blank
        /// check runs at most once per page.
        /// </summary>
        private bool? _isBlank;

        public int ImageId { get; private set; }

        public int Number { get; private set; }

        public IList<Barcode> Barcodes { get; private set; }

        public bool IsBlank
        {
            get
            {
                if (_isBlank == null)
                {
                    _isBlank = _gdImaging.IsBlank(ImageId);
                }

                return _isBlank.Value;
            }
        }

        public GdPicturePage(GdPictureImaging gdImaging, int imageId, int number, IList<Barcode> barcodes)
        {
            _gdImaging = gdImaging;

            ImageId = imageId;
            Number = number;
            Barcodes = barcodes;

            _isBlank = null;
        }

        public int GetHeight()
        {
            return _gdImaging.GetHeight(ImageId);
        }

        public int GetWidth()
        {
            return _gdImaging.GetWidth(ImageId);
        }
    }
}
