/*
 * Builds PDF files page by page from GdPicture images: AddPage lazily creates a document and
 * appends each image, and SaveAndReset optionally runs OCR over all pages, writes the file to the
 * path ResultBuilder gives, then drops the document so the next AddPage starts a fresh one.
 * Compression is fixed in the constructor as one of two routes: the document's own image
 * compression, tuned in ConfigureCompression, or a GdPicturePDFReducer pass after saving. The
 * _gdPdf field is the only state that changes between calls, and Dispose frees it if a document is
 * still open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GdPicture14;
using ZenmeBex.Ocr.Core.Extensions;
using ZenmeBex.Ocr.Core.Utils;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Export
{
    public class PdfExporter : IExporter, IDisposable
    {
        private NLog.Logger _logger;
        /// <summary>
        /// Created on first use and then reused, so an exporter that never logs a reducer warning
        /// never fetches a logger.
        /// </summary>
        private NLog.Logger Logger
        {
            get
            {
                if (_logger == null)
                {
                    _logger = NLog.LogManager.GetCurrentClassLogger();
                }

                return _logger;
            }
        }

        private readonly ResultBuilder _resultBuilder;
        /// <summary>
        /// Chosen once from settings.Format and passed to NewPDF for every document this exporter
        /// creates.
        /// </summary>
        private readonly PdfConformance _conformance;

        /// <summary>
        /// Flags passed with each AddImageFromGdPictureImage call; they stay PdfCompressionNone
        /// unless the non-reducer route turns on MRC or color detection.
        /// </summary>
        private readonly PdfAdvancedImageCompression _compression;
        /// <summary>
        /// Null when settings or their compression settings are null, which ConfigureCompression
        /// and SaveStandard treat as no compression tuning.
        /// </summary>
        private readonly PdfCompressionSettings _compressionSettings;

        private readonly bool _doOcr;
        private readonly int _threadsPerTask;
        private readonly int _ocrDpi;
        private readonly string _language;
        private readonly string _tessdataPath;
        private readonly OCRMode _mode;

        /// <summary>
        /// Set only when compression settings ask for the reducer; its presence is what sends
        /// SaveAndReset down the reducer route.
        /// </summary>
        private readonly GdPicturePDFReducer _reducer;
        private GdPicturePDF _gdPdf;

        public PdfExporter(ResultBuilder resultBuilder, PdfSettings settings, bool doOcr, int threadsPerTask, int ocrDpi, string language, string tessdataPath, OCRMode mode)
        {
            _resultBuilder = resultBuilder;
            _conformance = GetConformance(settings?.Format);

            _compression = PdfAdvancedImageCompression.PdfCompressionNone;
            // When UsePdfReducer is set, images go into the PDF with no compression flags and all
            // reduction happens in the reducer pass; otherwise no reducer is built and MRC and
            // color detection become per-image flags.
            if (settings?.CompressionSettings != null)
            {
                _compressionSettings = settings.CompressionSettings;

                if (_compressionSettings.UsePdfReducer)
                {
                    var reducerConfig = ToReducerConfig(_compressionSettings);
                    if (reducerConfig != null)
                    {
                        _reducer = new GdPicturePDFReducer
                        {
                            PDFReducerConfiguration = reducerConfig
                        };
                    }
                }
                else
                {
                    if (_compressionSettings.EnableMrc)
                    {
                        _compression |= PdfAdvancedImageCompression.PdfCompressionMRC;
                    }

                    if (_compressionSettings.EnableColorDetection)
                    {
                        _compression |= PdfAdvancedImageCompression.PdfCompressionColorDetection;
                    }

                    var jpegQuality = _compressionSettings.StandardSettings?.ImageQuality;
                    if (jpegQuality != null)
                    {
                        // A quality outside 0 to 100 fails at construction, before any page is
                        // added; both ends are allowed, and the reducer route skips this check.
                        if (jpegQuality < 0 || jpegQuality > 100)
                        {
                            throw new ArgumentOutOfRangeException("ImageQuality", jpegQuality, "JPEG quality has to be in the range 0-100");
                        }
                    }
                }
            }

            _doOcr = doOcr;
            _threadsPerTask = threadsPerTask;
            _ocrDpi = ocrDpi;
            _language = language;
            _tessdataPath = tessdataPath;
            _mode = mode;

            _gdPdf = null;
        }

        /// <summary>
        /// Frees a document that was started but not saved; calling it again does nothing because
        /// the field is cleared.
        /// </summary>
        public void Dispose()
        {
            if (_gdPdf != null)
            {
                _gdPdf.Dispose();
                _gdPdf = null;
            }
        }

        /// <summary>
        /// Appends the image with this ID as a new page. The first call after construction or after
        /// a save creates the document with the chosen conformance and applies the compression
        /// settings before the image goes in, so every page of one file shares those settings.
        /// </summary>
        public void AddPage(int imageId)
        {
            if (_gdPdf == null)
            {
                _gdPdf = new GdPicturePDF();
                _gdPdf.NewPDF(_conformance)
                    .Assert("Failed to create new PDF. Error: {0}");

                ConfigureCompression();
            }

            _gdPdf.AddImageFromGdPictureImage(imageId, _compression)
                .Assert("Failed to add page to PDF file. Error: {0}");
        }

        /// <summary>
        /// Runs once per document, right after NewPDF and before its first image is added.
        /// Compression is turned on only for the non-reducer route; with no settings or with the
        /// reducer it is explicitly turned off and nothing else is set.
        /// </summary>
        private void ConfigureCompression()
        {
            var enableCompression = _compressionSettings != null && !_compressionSettings.UsePdfReducer;

            _gdPdf.EnableCompression(enableCompression);
            _gdPdf.AssertStatus("Failed to configure PDF compression. Error: {0}");

            if (!enableCompression)
            {
                return;
            }

            if (_compressionSettings.EnableMrc && _compressionSettings.MrcSettings != null)
            {
                var mrcSettings = _compressionSettings.MrcSettings;

                _gdPdf.SetMRCPreserveSmoothing(mrcSettings.PreserveSmoothing);

                // A null or non-positive background resolution leaves the document's MRC
                // background resolution as it was.
                if (mrcSettings.BackgroundResolution != null && mrcSettings.BackgroundResolution > 0)
                {
                    _gdPdf.SetMRCImageBackgroundResolution((float) mrcSettings.BackgroundResolution.Value);
                }
            }

            var standardSettings = _compressionSettings.StandardSettings;
            if (standardSettings == null)
            {
                return;
            }

            // The per-type encoding wins over the shared ImageEncoding: ImageEncodingBitonal null
            // with ImageEncoding Jpeg gives JPEG for bitonal images, and both null falls back to
            // CCITT4.
            var bitonalCompression = GetImageCompression(standardSettings.ImageEncodingBitonal, standardSettings.ImageEncoding);
            if (bitonalCompression == null)
            {
                bitonalCompression = PdfCompression.PdfCompressionCCITT4;
            }

            var colorCompression = GetImageCompression(standardSettings.ImageEncodingColor, standardSettings.ImageEncoding);
            if (colorCompression == null)
            {
                // With no color encoding configured, JPEG 2000 is used when SupportsJpeg2000
                // reports a version above 1.45, otherwise plain JPEG.
                colorCompression = SupportsJpeg2000() ? PdfCompression.PdfCompressionJPEG2000 : PdfCompression.PdfCompressionJPEG;
            }

            _gdPdf.SetCompressionForBitonalImage(bitonalCompression.Value);
            _gdPdf.AssertStatus("Failed to set bitonal image compression. Error: {0}");

            _gdPdf.SetCompressionForColorImage(colorCompression.Value);
            _gdPdf.AssertStatus("Failed to set color image compression. Error: {0}");

            var imageQuality = standardSettings.ImageQuality;

            if (imageQuality != null)
            {
                // Quality is only applied to codecs actually chosen for one of the two image
                // kinds; CCITT4 for bitonal with Flate for color sets no quality at all.
                if (bitonalCompression == PdfCompression.PdfCompressionJPEG || colorCompression == PdfCompression.PdfCompressionJPEG)
                {
                    _gdPdf.SetJpegQuality(imageQuality.Value);
                    _gdPdf.AssertStatus("Failed to configure JPEG compression quality. Error: {0}");
                }

                if (bitonalCompression == PdfCompression.PdfCompressionJPEG2000 || colorCompression == PdfCompression.PdfCompressionJPEG2000)
                {
                    // The configured quality is passed negated, with 0 mapped to -1: 75 becomes
                    // -75 and 0 becomes -1.
                    _gdPdf.SetJpeg2000Quality(imageQuality.Value == 0 ? -1 : -imageQuality.Value);
                    _gdPdf.AssertStatus("Failed to configure JPEG 2000 compression quality. Error: {0}");
                }
            }
        }

        /// <summary>
        /// Parses the version string the document reports with invariant culture, so the decimal
        /// point is read the same on every locale; "1.5" gives true, "1.4" gives false, and an
        /// unparsable string gives false.
        /// </summary>
        private bool SupportsJpeg2000()
        {
            var version = _gdPdf.GetVersion();
            _gdPdf.AssertStatus("Failed to get GdPicture PDF version. Error: {0}");

            return double.TryParse(version, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) && number > 1.45;
        }

        /// <summary>
        /// Finishes the current document and returns the written path, or null when no page was
        /// added since the last save. On both save routes _gdPdf ends up null, so the next AddPage
        /// begins a new file.
        /// </summary>
        public string SaveAndReset()
        {
            if (_gdPdf == null)
            {
                return null;
            }

            if (_doOcr)
            {
                _gdPdf.SetOcrPageOrientationDetection(false);

                _gdPdf.OcrPages("*", _threadsPerTask, _language, _tessdataPath, "", _ocrDpi, _mode, 0, _threadsPerTask != 1)
                    .Assert("OCR failed. Error: {0}");
            }

            // The output path comes from ResultBuilder for the .pdf extension, and the reducer's
            // presence alone picks how the document is written there.
            var path = _resultBuilder.GetCurrentPath(".pdf");
            if (_reducer == null)
            {
                SaveStandard(path);
            }
            else
            {
                SaveWithReducer(path);
            }

            return path;
        }

        /// <summary>
        /// Writes the document straight to path. Only the non-reducer route with settings packs
        /// fonts first and passes PackDocument and FastWebView to the save; with no settings a
        /// plain save is used.
        /// </summary>
        private void SaveStandard(string path)
        {
            if (_compressionSettings == null || _compressionSettings.UsePdfReducer)
            {
                _gdPdf.SaveToFile(path).Assert("Failed to save PDF. Error: {0}");
            }
            else
            {
                if (_compressionSettings.OptimizeFonts)
                {
                    _gdPdf.PackFonts().Assert("Failed to optimize fonts. Error: {0}");
                }

                _gdPdf.SaveToFile(path, _compressionSettings.PackDocument, _compressionSettings.FastWebView)
                    .Assert("Failed to save PDF. Error: {0}");
            }

            // Disposing and clearing _gdPdf here is what makes SaveAndReset start the next file
            // from scratch.
            _gdPdf.Dispose();
            _gdPdf = null;
        }

        /// <summary>
        /// Saves to a sibling temp file, for example out.pdf.temp.pdf, then lets the reducer read
        /// it and write the final file at path.
        /// </summary>
        private void SaveWithReducer(string path)
        {
            var tempPath = path + ".temp.pdf";
            _gdPdf.SaveToFile(tempPath).Assert("Failed to save PDF. Error: {0}");

            // The in-memory document is released before the reducer runs, so a reducer failure
            // after this point leaves no document open.
            _gdPdf.Dispose();
            _gdPdf = null;

            var result = _reducer.ProcessDocument(tempPath, path);

            // The temp file is deleted only on success; on failure it stays next to the target
            // path and the exception carries the reducer's own status and failing page number.
            if (result == GdPictureStatus.OK)
            {
                File.Delete(tempPath);
                CheckReducerWarning(path);
            }
            else
            {
                var status = _reducer.GetReducerStat();
                var pageNumber = _reducer.GetReducerErrorPageNumber();

                throw new GdPictureException($"PDF reducer error {status} on page {pageNumber}. Status: {result}");
            }
        }

        /// <summary>
        /// Logs one warning per reducer warning index from 0 to GetWarningCount minus one, naming
        /// only the file, not its directory.
        /// </summary>
        private void CheckReducerWarning(string path)
        {
            var warningCount = _reducer.GetWarningCount();
            if (warningCount <= 0)
            {
                return;
            }

            var fileName = Path.GetFileName(path);

            var logger = Logger;
            for (var i = 0; i < warningCount; i++)
            {
                var status = _reducer.GetReducerWarningStat(i);
                var pageNumber = _reducer.GetReducerWarningPageNumber(i);
                logger.Warn("PDF reducer warning for file {0} on page {1}: {2}", fileName, pageNumber, status);
            }
        }

        /// <summary>
        /// Maps the first non-null of the two encodings to a PDF codec; null comes back when both
        /// are null or the value has no case here, and callers then use their own default.
        /// </summary>
        private PdfCompression? GetImageCompression(ImageEncoding? primary, ImageEncoding? secondary)
        {
            var encoding = primary ?? secondary;
            if (encoding != null)
            {
                switch (encoding.GetValueOrDefault())
                {
                    case ImageEncoding.JBIG2:
                        return PdfCompression.PdfCompressionJBIG2;
                    case ImageEncoding.Flate:
                        return PdfCompression.PdfCompressionFlate;
                    case ImageEncoding.CCITT4:
                        return PdfCompression.PdfCompressionCCITT4;
                    case ImageEncoding.Jpeg:
                        return PdfCompression.PdfCompressionJPEG;
                    case ImageEncoding.Jpeg2000:
                        return PdfCompression.PdfCompressionJPEG2000;
                }
            }

            return null;
        }

        /// <summary>
        /// Copies the shared compression switches into a reducer configuration that retains the
        /// existing PDF version. Returns null unless the reducer route is selected, which the
        /// constructor has already checked before calling.
        /// </summary>
        private PDFReducerConfiguration ToReducerConfig(PdfCompressionSettings compressionSettings)
        {
            if (compressionSettings == null || !compressionSettings.UsePdfReducer)
            {
                return null;
            }

            var reducerConfig = new PDFReducerConfiguration
            {
                EnableColorDetection = compressionSettings.EnableColorDetection,
                EnableMRC = compressionSettings.EnableMrc,
                OutputFormat = PDFReducerPDFVersion.PdfVersionRetainExisting,
                PackDocument = compressionSettings.PackDocument,
                PackFonts = compressionSettings.OptimizeFonts,
                FastWebView = compressionSettings.FastWebView
            };

            var mrcSettings = compressionSettings.MrcSettings;
            if (compressionSettings.EnableMrc)
            {
                // With MRC on and no MRC settings, smoothing is preserved and
                // DownscaleResolutionMRC is -1; a null BackgroundResolution also gives -1. With
                // MRC off neither field is set.
                if (mrcSettings == null)
                {
                    reducerConfig.PreserveSmoothing = true;
                    reducerConfig.DownscaleResolutionMRC = -1;
                }
                else
                {
                    reducerConfig.PreserveSmoothing = mrcSettings.PreserveSmoothing;
                    reducerConfig.DownscaleResolutionMRC = mrcSettings.BackgroundResolution ?? -1;
                }
            }

            // Reducer-only settings are applied only when present, and their nullable values are
            // written only when set, leaving the configuration's own values otherwise.
            var pdfReducerSettings = compressionSettings.PdfReducerSettings;
            if (pdfReducerSettings != null)
            {
                reducerConfig.DownscaleImages = pdfReducerSettings.DownscaleImages;
                reducerConfig.EnableCharRepair = pdfReducerSettings.EnableCharRepair;
                reducerConfig.EnableJBIG2 = pdfReducerSettings.EnableJbig2;
                reducerConfig.EnableJPEG2000 = pdfReducerSettings.EnableJpeg2000;
                reducerConfig.RecompressImages = pdfReducerSettings.RecompressImages;
                reducerConfig.EnableParallelization = pdfReducerSettings.EnableParallelization;

                if (pdfReducerSettings.DownscaleResolution != null)
                {
                    reducerConfig.DownscaleResolution = pdfReducerSettings.DownscaleResolution.Value;
                }

                if (pdfReducerSettings.ImageQuality != null)
                {
                    reducerConfig.ImageQuality = GetImageQuality(pdfReducerSettings.ImageQuality.Value);
                }

                if (pdfReducerSettings.Jbig2PmsThreshold != null)
                {
                    reducerConfig.JBIG2PMSThreshold = pdfReducerSettings.Jbig2PmsThreshold.Value;
                }
            }

            return reducerConfig;
        }

        /// <summary>
        /// Maps the model's five quality levels one to one onto the reducer's; any other value
        /// throws ArgumentException.
        /// </summary>
        private PDFReducerImageQuality GetImageQuality(ImageQuality imageQuality)
        {
            switch (imageQuality)
            {
                case ImageQuality.VeryLow:
                    return PDFReducerImageQuality.PDFReducerImageQualityVeryLow;
                case ImageQuality.ImageQualityLow:
                    return PDFReducerImageQuality.PDFReducerImageQualityLow;
                case ImageQuality.ImageQualityMedium:
                    return PDFReducerImageQuality.PDFReducerImageQualityMedium;
                case ImageQuality.ImageQualityHigh:
                    return PDFReducerImageQuality.PDFReducerImageQualityHigh;
                case ImageQuality.ImageQualityVeryHigh:
                    return PDFReducerImageQuality.PDFReducerImageQualityVeryHigh;
                default:
                    throw new ArgumentException("Unknown image quality " + imageQuality);
            }
        }

        /// <remarks>
        /// https://docs.gdpicture.com/NET14/API/GdPicture.NET.14~GdPicture14.PdfConformance.html
        /// </remarks>
        private PdfConformance GetConformance(PdfFormat? format)
        {
            // Maps each listed format to the conformance of the same name; null or an unlisted
            // value falls through to PDF/A-4f.
            if (format != null)
            {
                switch (format)
                {
                    case PdfFormat.PDF_A_1A:
                        return PdfConformance.PDF_A_1a;
                    case PdfFormat.PDF_A_1B:
                        return PdfConformance.PDF_A_1b;
                    case PdfFormat.PDF_A_2A:
                        return PdfConformance.PDF_A_2a;
                    case PdfFormat.PDF_A_2B:
                        return PdfConformance.PDF_A_2b;
                    case PdfFormat.PDF_A_2U:
                        return PdfConformance.PDF_A_2u;
                    case PdfFormat.PDF_A_3A:
                        return PdfConformance.PDF_A_3a;
                    case PdfFormat.PDF_A_3B:
                        return PdfConformance.PDF_A_3b;
                    case PdfFormat.PDF_A_3U:
                        return PdfConformance.PDF_A_3u;
                    case PdfFormat.PDF:
                        return PdfConformance.PDF;
                    case PdfFormat.v_1_5:
                        return PdfConformance.PDF1_5;
                    case PdfFormat.v_1_6:
                        return PdfConformance.PDF1_6;
                    case PdfFormat.v_1_7:
                        return PdfConformance.PDF1_7;
                    case PdfFormat.PDF_A_4:
                        return PdfConformance.PDF_A_4;
                    case PdfFormat.PDF_A_4E:
                        return PdfConformance.PDF_A_4e;
                    case PdfFormat.PDF_A_4F:
                        return PdfConformance.PDF_A_4f;
                    case PdfFormat.PDF_UA_1:
                        return PdfConformance.PDF_UA_1;
                    case PdfFormat.v_2_0:
                        return PdfConformance.PDF2_0;
                    case PdfFormat.v_1_4:
                        return PdfConformance.PDF1_4;
                }
            }

            return PdfConformance.PDF_A_4f;
        }
    }
}
