/*
 * Opens a PDF and hands out one GdPicture image per page, choosing between rendering the page and
 * pulling out its embedded image. Only the last image handed out is tracked: each GetPageImageId
 * call releases the previous one, and Dispose releases it together with the PDF, so callers must
 * finish with a page image before asking for the next. Page sizes are read in inches, which Create
 * sets up and TryExtractImage relies on.
 */
using System;
using System.Drawing.Imaging;
using GdPicture14;
using ZenmeBex.Ocr.Core.Extensions;

namespace ZenmeBex.Ocr.Core.FileReader
{
    /// <summary>
    /// PDF reader based on GdPicture library.
    /// </summary>
    public class PdfReader : IFileReader, IDisposable
    {
        private readonly GdPictureImaging _gdImaging;
        private readonly GdPicturePDF _gdPdf;
        private int? _lastImageId;

        private PdfReader(GdPictureImaging gdImaging, GdPicturePDF gdPdf)
        {
            _gdImaging = gdImaging;
            _gdPdf = gdPdf;
        }

        /// <summary>
        /// Loads the file and switches the measurement unit to inches; on either failure the
        /// half-built GdPicturePDF is disposed before the exception is thrown.
        /// </summary>
        public static PdfReader Create(GdPictureImaging gdImaging, string filePath)
        {
            var gdPdf = new GdPicturePDF();

            var status = gdPdf.LoadFromFile(filePath, false);
            if (status != GdPictureStatus.OK)
            {
                gdPdf.Dispose();
                throw new GdPictureException("Failed to load PDF. Error: " + status);
            }

            gdPdf.SetMeasurementUnit(PdfMeasurementUnit.PdfMeasurementUnitInch);
            if (gdPdf.GetStat() != GdPictureStatus.OK)
            {
                gdPdf.Dispose();
                throw new GdPictureException("Failed to set PDf measurement unit. Error: " + gdPdf.GetStat());
            }

            return new PdfReader(gdImaging, gdPdf);
        }

        public int GetPageCount()
        {
            var pageCount = _gdPdf.GetPageCount();
            _gdPdf.AssertStatus("Failed to get PDF page count. Error: {0}");

            return pageCount;
        }

        public int GetPageImageId(int pageNumber)
        {
            ReleaseLastImage(true);

            _gdPdf.SelectPage(pageNumber).Assert("Failed to select PDF page. Error: {0}");

            // Pages with text, or where that check itself failed, are always rendered at 200 DPI;
            // only text-free pages with exactly one image try extraction.
            if (_gdPdf.PageHasText(true) || _gdPdf.GetStat() != GdPictureStatus.OK)
            {
                _lastImageId = RenderPage(200f);
                return _lastImageId.Value;
            }

            var pageImageCount = _gdPdf.GetPageImageCount();

            if (_gdPdf.GetStat() == GdPictureStatus.OK && pageImageCount == 1)
            {
                _lastImageId = TryExtractImage();
            }
            else
            {
                _lastImageId = RenderPage(200f);
            }

            return _lastImageId.Value;
        }

        private int RenderPage(float dpi)
        {
            var imageId = _gdPdf.RenderPageToGdPictureImage(dpi, false, PixelFormat.Format24bppRgb);
            _gdPdf.AssertStatus("Failed to load PDF page. Error: {0}");

            return imageId;
        }

        /// <summary>
        /// Extracts the page's image only when it covers at least 95% of the page width and height
        /// in inches; an 8.5 in page needs 8.075 in, so a 1600 px image at 200 DPI (8 in) is too
        /// small and the page is rendered at the image's horizontal DPI, 200, instead.
        /// </summary>
        private int TryExtractImage()
        {
            var pageWidth = _gdPdf.GetPageWidth() * 0.95f;
            _gdPdf.AssertStatus("Failed to get PDF page width. Error: {0}");

            var pageHeight = _gdPdf.GetPageHeight() * 0.95f;
            _gdPdf.AssertStatus("Failed to get PDF page height. Error: {0}");

            int imageWidth = -1, imageHeight = -1;
            _gdPdf.GetPageImageSize(0, ref imageWidth, ref imageHeight).Assert("Failed to determine image size. Error: {0}");

            float imageDpiX = -1, imageDpiY = -1;
            _gdPdf.GetPageImageResolution(0, ref imageDpiX, ref imageDpiY).Assert("Failed to determine image resolution. Error: {0}");

            if (imageWidth / imageDpiX < pageWidth || imageHeight / imageDpiY < pageHeight)
            {
                return RenderPage(imageDpiX);
            }

            var imageId = _gdPdf.ExtractPageImage(1);
            _gdPdf.AssertStatus("Failed to extract PDF image. Error: {0}");

            return imageId;
        }

        public void Dispose()
        {
            _gdPdf.Dispose();
            ReleaseLastImage(false);

            _lastImageId = null;
        }

        /// <summary>
        /// Clears the tracked ID before checking the release status, so a failed release is never
        /// retried; Dispose passes false, so the status is not checked while tearing down.
        /// </summary>
        private void ReleaseLastImage(bool shouldThrow)
        {
            if (_lastImageId == null)
            {
                return;
            }

            var status = _gdImaging.ReleaseGdPictureImage(_lastImageId.Value);
            _lastImageId = null;

            if (shouldThrow)
            {
                status.Assert("Failed to release PDF page image. Error: {0}");
            }
        }
    }
}
