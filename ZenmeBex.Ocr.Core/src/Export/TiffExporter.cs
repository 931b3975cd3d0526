/*
 * Writes pages into one multi-page TIFF file at a time. The first AddPage clones the given image,
 * asks the result builder for a ".tiff" path and starts the file there; each later AddPage appends
 * its image to that same file through the clone's id. SaveAndReset closes the file, releases the
 * clone and returns the path, so the next AddPage starts a new file. Dispose does the same cleanup
 * but ignores failures.
 */
using GdPicture14;
using ZenmeBex.Ocr.Core.Extensions;
using ZenmeBex.Ocr.Core.Utils;
using ZenmeBex.Ocr.Model;
using System;
using TiffCompression = GdPicture14.TiffCompression;

namespace ZenmeBex.Ocr.Core.Export
{
    /// <summary>
    /// Exports documents to tiff files.
    /// </summary>
    public class TiffExporter : IExporter
    {
        private readonly ResultBuilder _resultBuilder;
        private readonly GdPictureImaging _gdImaging;
        private readonly TiffCompression _compression;
        private readonly int? _jpegQuality;

        /// <summary>
        /// Null means no file is open. Otherwise it holds the cloned first page, and every later
        /// page is added to the file through this id.
        /// </summary>
        private int? _lastImageId;
        private string _filePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="TiffExporter"/> class.
        /// </summary>
        /// <param name="resultBuilder">The builder object for completed outputs.</param>
        /// <param name="gdImaging">The GdPicture imaging instance open for reading images.</param>
        /// <param name="tiffSettings">Optional. Settings used when generating tiff.</param>
        public TiffExporter(ResultBuilder resultBuilder, GdPictureImaging gdImaging, TiffSettings tiffSettings)
        {
            _resultBuilder = resultBuilder;
            _gdImaging = gdImaging;
            // Without settings the compression is AUTO. Otherwise GetCompression maps the model
            // value and throws on any value it does not map.
            _compression = tiffSettings == null ? TiffCompression.TiffCompressionAUTO : GetCompression(tiffSettings.Compression);
            // Null when there are no settings or no quality is given; it chooses which
            // TiffSaveAsMultiPageFile overload runs below.
            _jpegQuality = tiffSettings?.JpegQuality;

            _lastImageId = null;
            _filePath = null;
        }

        /// <inheritdoc />
        public void AddPage(int imageId)
        {
            if (_lastImageId == null)
            {
                // The clone, not the caller's image id, anchors the open file, and
                // ReleaseLastImage later releases only this clone.
                _lastImageId = _gdImaging.CreateClonedGdPictureImage(imageId);
                GdPictureExtensions.AssertStatus(_gdImaging, "Failed to create tiff file. Error: {0}");
                // The path is fetched once per file, so every page up to the next SaveAndReset
                // goes into it.
                _filePath = _resultBuilder.GetCurrentPath(".tiff");
                if (_jpegQuality.HasValue)
                {
                    GdPictureExtensions.Assert(
                        _gdImaging.TiffSaveAsMultiPageFile(_lastImageId.Value, _filePath, _compression, _jpegQuality.Value),
                        "Failed to create tiff file. Error: {0}");
                }
                else
                {
                    GdPictureExtensions.Assert(
                        _gdImaging.TiffSaveAsMultiPageFile(_lastImageId.Value, _filePath, _compression),
                        "Failed to create tiff file. Error: {0}");
                }
            }
            else
            {
                // Appends the caller's image as a new page of the file started by the first page.
                GdPictureExtensions.Assert(_gdImaging.TiffAddToMultiPageFile(_lastImageId.Value, imageId), "Failed to add tiff page. Error: {0}");
            }
        }

        /// <inheritdoc />
        public string SaveAndReset()
        {
            // The path is read before ReleaseLastImage clears it. If no page was added since the
            // last reset, this returns null and nothing is closed.
            var path = _filePath;
            ReleaseLastImage(true);
            return path;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Since we can't change the interface from IDisposable to something else and retain it's functionality,
            // this is the best we can do.
            ReleaseLastImage(false);
        }

        private void ReleaseLastImage(bool shouldThrow)
        {
            if (_lastImageId == null)
            {
                return;
            }
            // Close and release both run, and the fields are cleared, before either status is
            // checked. A failed close therefore still resets the exporter, and the next AddPage
            // starts a fresh file.
            var closeResult = _gdImaging.TiffCloseMultiPageFile(_lastImageId.Value);
            var releaseResult = _gdImaging.ReleaseGdPictureImage(_lastImageId.Value);
            _lastImageId = null;
            _filePath = null;
            // SaveAndReset passes true so failures surface; Dispose passes false so cleanup never
            // throws.
            if (shouldThrow)
            {
                GdPictureExtensions.Assert(closeResult, "Failed to close tiff file. Error: {0}");
                GdPictureExtensions.Assert(releaseResult, "Failed to release tiff file. Error: {0}");
            }
        }

        /// <summary>
        /// Maps each model compression value to the matching GdPicture value one to one; any other
        /// value raises a GdPictureException.
        /// </summary>
        private TiffCompression GetCompression(Model.TiffCompression compression)
        {
            switch (compression)
            {
                case Model.TiffCompression.LZW: return TiffCompression.TiffCompressionLZW;
                case Model.TiffCompression.CCITT4: return TiffCompression.TiffCompressionCCITT4;
                case Model.TiffCompression.CCITT3: return TiffCompression.TiffCompressionCCITT3;
                case Model.TiffCompression.JPEG: return TiffCompression.TiffCompressionJPEG;
                case Model.TiffCompression.PackBits: return TiffCompression.TiffCompressionPACKBITS;
                case Model.TiffCompression.Deflate: return TiffCompression.TiffCompressionDEFLATE;
                case Model.TiffCompression.NEXT: return TiffCompression.TiffCompressionNEXT;
                case Model.TiffCompression.ThunderScan: return TiffCompression.TiffCompressionTHUNDERSCAN;
                case Model.TiffCompression.None: return TiffCompression.TiffCompressionNONE;
                case Model.TiffCompression.AdobeDeflate: return TiffCompression.TiffCompressionADOBE_DEFLATE;
                case Model.TiffCompression.CCITTRLEW: return TiffCompression.TiffCompressionCCITTRLEW;
                case Model.TiffCompression.OJPEG: return TiffCompression.TiffCompressionOJPEG;
                case Model.TiffCompression.RLE: return TiffCompression.TiffCompressionRLE;
                case Model.TiffCompression.Auto: return TiffCompression.TiffCompressionAUTO;
                default: throw new GdPictureException("Unknown tiff compression: " + compression.ToString());
            }
        }
    }
}
