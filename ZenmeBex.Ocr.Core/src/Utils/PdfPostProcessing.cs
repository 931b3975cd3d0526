/*
 * Applies configured post-processing to each PDF in a task's result files and rewrites every file
 * in place at its own path. Process loads each PDF into one shared GdPicture document and runs the
 * steps in a fixed order: redaction, watermark, PDF/A conversion or plain metadata, signature,
 * then an optional AES-256 password and a final save. Watermarking passes the document to
 * Aspose.Pdf through the file on disk and then reloads it. PDF/A conversion rebuilds the document
 * through a temporary file. After each step the shared document is open on the current state of
 * the file, ready for the next step. Downloaded certificate, signature image and watermark image
 * bytes are cached on the instance and reused for every file.
 */
using Aspose.Pdf;
using Aspose.Pdf.Facades;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using Color = System.Drawing.Color;
using HorizontalAlignment = Aspose.Pdf.HorizontalAlignment;
using VerticalAlignment = Aspose.Pdf.VerticalAlignment;
using GdPicture14;
using ZenmeBex.Ocr.Core.Extensions;
using ZenmeBex.Ocr.Model;
using File = System.IO.File;
using PdfFormat = ZenmeBex.Ocr.Model.PdfFormat;

namespace ZenmeBex.Ocr.Core.Utils
{
    /// <summary>
    /// Holds the task settings and result list for one run. Process disposes the shared GdPicture
    /// document in its finally block, so an instance serves a single Process call.
    /// </summary>
    internal class PdfPostProcessing
    {
        private TaskMetadata _task;
        /// <summary>
        /// One GdPicture document reused for every file. Each file is loaded into it, passes
        /// through the steps and is closed before the next file is loaded.
        /// </summary>
        private GdPicturePDF _gdPdf;
        private IList<ResultFile> _resultFiles;
        /// <summary>
        /// Caches for downloaded bytes. Each is fetched at most once per instance and then reused
        /// for every later file, because the settings come from the same task.
        /// </summary>
        private byte[] _signatureImage;
        private byte[] _signatureCertificate;
        private byte[] _watermarkImage;
        /// <summary>
        /// Created lazily by whichever download needs it first, then shared by the certificate,
        /// signature image and watermark image downloads.
        /// </summary>
        private WebClient _webClient;

        public PdfPostProcessing(TaskMetadata task, IList<ResultFile> resultFiles)
        {
            _task = task;
            _resultFiles = resultFiles;
            _gdPdf = new GdPicturePDF();
            _signatureImage = null;
            _signatureCertificate = null;
            // ServicePointManager is process-wide, so turning off the Expect: 100-continue
            // handshake here also affects every other HTTP request the process makes afterwards.
            ServicePointManager.Expect100Continue = false;
        }

        public void Process()
        {
            // With no result files there is nothing to do, and the shared document is left
            // undisposed.
            if (_resultFiles == null || _resultFiles.Count == 0)
            {
                return;
            }

            // The finally block disposes the shared document even when a step throws partway
            // through a file.
            try
            {
                foreach (var file in _resultFiles)
                {
                    // The extension check ignores case, so ".PDF" files are processed too. Files
                    // of any other type are left untouched.
                    if (".pdf".Equals(Path.GetExtension(file.Path).ToLower()))
                    {
                        _gdPdf.LoadFromFile(file.Path, true);
                        _gdPdf.AssertStatus("Failed to load file " + file.Path + " for PDF post processing. Error: {0}");

                        #region Redaction
                        // Redaction runs first, on the loaded content, before any watermark stamp
                        // or signature appearance is added to the page.
                        if (_task.Settings.PdfSettings.RedactionSettings != null)
                        {
                            AddRedaction();
                        }
                        #endregion

                        #region Watermark
                        if (_task.Settings.PdfSettings.WatermarkSettings != null)
                        {
                            AddWatermark(file);
                        }
                        #endregion

                        #region PDF/A
                        // The range test depends on the declared order of PdfFormat: any value
                        // from PDF_A_1A through PDF_A_3U, for example PDF_A_2B, takes the
                        // conversion path. Any other format, or none, skips it.
                        if (_task.Settings.PdfSettings.Format != null &&
                            _task.Settings.PdfSettings.Format >= PdfFormat.PDF_A_1A &&
                            _task.Settings.PdfSettings.Format <= PdfFormat.PDF_A_3U)
                        {
                            // The temporary directory may not exist yet for this task, and
                            // ConvertToPDFA needs it to write its output file.
                            if (!Directory.Exists(_task.GetTempDirectoryPath()))
                            {
                                Directory.CreateDirectory(_task.GetTempDirectoryPath());
                            }

                            // The conversion writes to a temporary file. The shared document is
                            // then closed and that file is loaded in its place.
                            _gdPdf.ConvertToPDFA(_task.GetTempFilePath("fileConverted.pdf"), GetConversionConformance(_task.Settings.PdfSettings.Format), false, false);
                            _gdPdf.AssertStatus("Failed to convert PDF/A post processing. Error: {0}");
                            _gdPdf.CloseDocument();
                            _gdPdf.AssertStatus("Failed to close the document for PDF/A post processing. Error: {0}");

                            _gdPdf.LoadFromFile(_task.GetTempFilePath("fileConverted.pdf"), true);
                            _gdPdf.AssertStatus("Failed to load file " + file.Path + " for PDF post processing. Error: {0}");
                            // A new document declared with the matching conformance receives a
                            // copy of each page of the converted file, counting pages from 1.
                            // Metadata is set on this new document so it ends up in the saved
                            // PDF/A output.
                            using (var pdfA = new GdPicturePDF())
                            {
                                pdfA.NewPDF(GetConformance(_task.Settings.PdfSettings.Format));
                                pdfA.AssertStatus("Failed to create PDF/A. Error: {0}");

                                for (int i = 1; i <= _gdPdf.GetPageCount(); i++)
                                {
                                    pdfA.ClonePage(_gdPdf, i);
                                    pdfA.AssertStatus("Failed to clone page in PDF/A generation. Error: {0}");
                                }

                                if (_task.Settings.PdfSettings.Metadata != null)
                                {
                                    AddMetadata(file, pdfA);
                                }

                                // Overwrites the original result file with the rebuilt PDF/A
                                // document.
                                pdfA.SaveToFile(file.Path);
                                pdfA.AssertStatus("Failed to save PDF/A. Error: {0}");
                                pdfA.CloseDocument();
                                pdfA.AssertStatus("Failed to close document in PDF/A generation. Error: {0}");
                                pdfA.Dispose();
                            }
                            // The shared document still holds the temporary converted file.
                            // Reloading from file.Path makes the signature and encryption steps
                            // work on the saved PDF/A output.
                            _gdPdf.CloseDocument();
                            _gdPdf.AssertStatus("Failed to close the document for PDF/A post processing. Error: {0}");
                            _gdPdf.LoadFromFile(file.Path, true);
                            _gdPdf.AssertStatus("Failed to load file " + file.Path + " for PDF post processing. Error: {0}");

                            // Errors while deleting the temporary file are ignored, because the
                            // result file has already been saved by this point.
                            try
                            {
                                File.Delete(_task.GetTempFilePath("fileConverted.pdf"));
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            // Without PDF/A conversion, metadata goes straight onto the shared
                            // document and is written by one of the saves below.
                            if (_task.Settings.PdfSettings.Metadata != null)
                            {
                                AddMetadata(file, _gdPdf);
                            }
                        }
                        #endregion

                        #region Signature
                        // Aborted is the starting value when no signature is configured. Together
                        // with any other non-OK status, it sends control to the two save branches
                        // below.
                        var signatureResult = GdPictureStatus.Aborted;
                        if (_task.Settings.PdfSettings.SignatureSettings != null)
                        {
                            signatureResult = AddSignature(file);
                        }

                        // ApplySignature has already written the signed file to file.Path. With a
                        // password, that signed file is reloaded and saved again with encryption.
                        // Without a password nothing more is saved, because the signed file is
                        // already the result.
                        if (signatureResult == GdPictureStatus.OK)
                        {
                            if (!string.IsNullOrEmpty(_task.Settings.PdfSettings.Password))
                            {
                                _gdPdf.CloseDocument();
                                _gdPdf.AssertStatus("Failed to close the document for PDF post processing. Error: {0}");
                                _gdPdf.LoadFromFile(file.Path, true);
                                _gdPdf.AssertStatus("Failed to load file " + file.Path + " for PDF post processing. Error: {0}");
                                // Saves with 256-bit AES, using the configured password as the
                                // user password, a null owner password and true for all eight
                                // trailing flags.
                                _gdPdf.SaveToFile(file.Path, PdfEncryption.PdfEncryption256BitAES, _task.Settings.PdfSettings.Password, null, true, true, true, true, true, true, true, true);
                                _gdPdf.AssertStatus("Failed to save file " + file.Path + " for PDF post processing. Error: {0}");
                            }
                        }
                        else if (!string.IsNullOrEmpty(_task.Settings.PdfSettings.Password))
                        {
                            _gdPdf.SaveToFile(file.Path, PdfEncryption.PdfEncryption256BitAES, _task.Settings.PdfSettings.Password, null, true, true, true, true, true, true, true, true);
                            _gdPdf.AssertStatus("Failed to save file " + file.Path + " for PDF post processing. Error: {0}");
                        }
                        else
                        {
                            _gdPdf.SaveToFile(file.Path);
                            _gdPdf.AssertStatus("Failed to save file " + file.Path + " for PDF post processing. Error: {0}");
                        }

                        // Closing here leaves the shared document empty and ready for the next
                        // file in the loop.
                        _gdPdf.CloseDocument();
                        _gdPdf.AssertStatus("Failed to close the document for PDF post processing. Error: {0}");
                        #endregion
                    }
                }
            }
            finally
            {
                // Disposes the shared document once all files are done or after a failure. The
                // instance cannot process further files after this.
                _gdPdf.Dispose();
            }
        }

        /// <summary>
        /// Maps the task's format to the conformance used when creating the new PDF/A document. A
        /// null or unmatched value falls back to PDF_A_1a, although Process calls this only with
        /// values in the PDF/A range.
        /// </summary>
        private PdfConformance GetConformance(PdfFormat? format)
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
                default:
                    return PdfConformance.PDF_A_1a;
            }
        }

        /// <summary>
        /// Mirrors GetConformance, but returns the conversion conformance that ConvertToPDFA
        /// expects. The same fallback to PDF_A_1a applies.
        /// </summary>
        private PdfConversionConformance GetConversionConformance(PdfFormat? format)
        {
            switch (format)
            {
                case PdfFormat.PDF_A_1A:
                    return PdfConversionConformance.PDF_A_1a;
                case PdfFormat.PDF_A_1B:
                    return PdfConversionConformance.PDF_A_1b;
                case PdfFormat.PDF_A_2A:
                    return PdfConversionConformance.PDF_A_2a;
                case PdfFormat.PDF_A_2B:
                    return PdfConversionConformance.PDF_A_2b;
                case PdfFormat.PDF_A_2U:
                    return PdfConversionConformance.PDF_A_2u;
                case PdfFormat.PDF_A_3A:
                    return PdfConversionConformance.PDF_A_3a;
                case PdfFormat.PDF_A_3B:
                    return PdfConversionConformance.PDF_A_3b;
                case PdfFormat.PDF_A_3U:
                    return PdfConversionConformance.PDF_A_3u;
                default:
                    return PdfConversionConformance.PDF_A_1a;
            }
        }

        /// <summary>
        /// Saves and closes the shared document so Aspose.Pdf can open the same file, stamps it,
        /// saves it back to the same path and reloads it into the shared document. The two
        /// libraries exchange the document only through the file on disk.
        /// </summary>
        private void AddWatermark(ResultFile file)
        {
            _gdPdf.SaveToFile(file.Path);
            _gdPdf.AssertStatus("Failed to save file " + file.Path + " for PDF post processing. Error: {0}");
            _gdPdf.CloseDocument();
            _gdPdf.AssertStatus("Failed to close the document for PDF post processing. Error: {0}");

            var aDoc = new Aspose.Pdf.Document(file.Path);
            var ws = _task.Settings.PdfSettings.WatermarkSettings;
            var aStamp = CreateWatermark(ws);

            // Aspose page numbers start at 1. Only First and All add a stamp; any other Pages
            // value leaves every page unstamped, although the file is still saved and reloaded.
            // The page-count check keeps an empty document from indexing a missing first page.
            if (ws.Pages == SettingsPages.First && aDoc.Pages.Count > 0)
            {
                aDoc.Pages[1].AddStamp(aStamp);
            }

            if (ws.Pages == SettingsPages.All)
            {
                // The same stamp object is added to every page.
                foreach (var page in aDoc.Pages)
                {
                    page.AddStamp(aStamp);
                }
            }

            aDoc.Save(file.Path);
            _gdPdf.LoadFromFile(file.Path, true);
            _gdPdf.AssertStatus("Failed to load file " + file.Path + " for PDF post processing. Error: {0}");
        }

        /// <summary>
        /// Builds a text stamp when WatermarkText is set, otherwise an image stamp when
        /// WatermarkImage is set, otherwise returns null. When both are set, the text takes
        /// precedence.
        /// </summary>
        private Stamp CreateWatermark(PdfWatermarkSettings watermarkSettings)
        {
            if (watermarkSettings.WatermarkText != null)
            {
                var formattedText = new FormattedText();
                // Splits on the literal two characters backslash and n, not on a newline
                // character. For example, the setting text DRAFT\nCOPY gives the lines "DRAFT" and
                // "COPY", each added as its own line.
                var splitted = watermarkSettings.WatermarkText.Split(new string[] { "\\n" }, StringSplitOptions.None);

                foreach (var s in splitted)
                {
                    formattedText.AddNewLineText(s);
                }

                var aStamp = new TextStamp(formattedText);

                if (watermarkSettings.TextFont != null)
                {
                    // The font is looked up by name in Aspose's font repository.
                    aStamp.TextState.Font = Aspose.Pdf.Text.FontRepository.FindFont(watermarkSettings.TextFont);
                }

                if (watermarkSettings.TextColor != null)
                {
                    // The color string is parsed by Aspose.Pdf.Color.Parse.
                    aStamp.TextState.ForegroundColor = Aspose.Pdf.Color.Parse(watermarkSettings.TextColor);
                }

                if (watermarkSettings.TextSize != null)
                {
                    aStamp.TextState.FontSize = watermarkSettings.TextSize.Value;
                }

                if (watermarkSettings.Rotation != null)
                {
                    aStamp.RotateAngle = watermarkSettings.Rotation.Value;
                }

                if (watermarkSettings.Opacity != null)
                {
                    aStamp.Opacity = watermarkSettings.Opacity.Value;
                }

                // An alignment value that matches no case leaves the stamp's default alignment
                // unchanged. The vertical switch below works the same way.
                switch (watermarkSettings.HorizontalAlignment)
                {
                    case HAlignment.Left:
                        aStamp.HorizontalAlignment = HorizontalAlignment.Left;
                        break;
                    case HAlignment.Right:
                        aStamp.HorizontalAlignment = HorizontalAlignment.Right;
                        break;
                    case HAlignment.Center:
                        aStamp.HorizontalAlignment = HorizontalAlignment.Center;
                        break;
                }

                switch (watermarkSettings.VerticalAlignment)
                {
                    case VAlignment.Top:
                        aStamp.VerticalAlignment = VerticalAlignment.Top;
                        break;
                    case VAlignment.Bottom:
                        aStamp.VerticalAlignment = VerticalAlignment.Bottom;
                        break;
                    case VAlignment.Center:
                        aStamp.VerticalAlignment = VerticalAlignment.Center;
                        break;
                }

                if (watermarkSettings.Background != null)
                {
                    aStamp.Background = watermarkSettings.Background.Value;
                }

                return aStamp;
            }
            else if (watermarkSettings.WatermarkImage != null)
            {
                // The image address is downloaded only once. Every later file reuses the cached
                // bytes.
                if (_watermarkImage == null)
                {
                    if (_webClient == null)
                    {
                        _webClient = new WebClient();
                    }

                    _watermarkImage = _webClient.DownloadData(watermarkSettings.WatermarkImage);
                }

                // Each call wraps the cached bytes in a new stream positioned at the start, so
                // every stamp reads the whole image.
                var targetstream = new MemoryStream(_watermarkImage) { Position = 0 };
                var aStamp = new ImageStamp(targetstream);

                if (watermarkSettings.Rotation != null)
                {
                    aStamp.RotateAngle = watermarkSettings.Rotation.Value;
                }

                if (watermarkSettings.Opacity != null)
                {
                    aStamp.Opacity = watermarkSettings.Opacity.Value;
                }

                switch (watermarkSettings.HorizontalAlignment)
                {
                    case HAlignment.Left:
                        aStamp.HorizontalAlignment = HorizontalAlignment.Left;
                        break;
                    case HAlignment.Right:
                        aStamp.HorizontalAlignment = HorizontalAlignment.Right;
                        break;
                    case HAlignment.Center:
                        aStamp.HorizontalAlignment = HorizontalAlignment.Center;
                        break;
                }

                switch (watermarkSettings.VerticalAlignment)
                {
                    case VAlignment.Top:
                        aStamp.VerticalAlignment = VerticalAlignment.Top;
                        break;
                    case VAlignment.Bottom:
                        aStamp.VerticalAlignment = VerticalAlignment.Bottom;
                        break;
                    case VAlignment.Center:
                        aStamp.VerticalAlignment = VerticalAlignment.Center;
                        break;
                }

                if (watermarkSettings.Background != null)
                {
                    aStamp.Background = watermarkSettings.Background.Value;
                }

                return aStamp;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Collects redaction regions on every page for each setting and then applies them all in
        /// one pass. Units and origin are switched to inches and top-left while working and reset
        /// afterwards.
        /// </summary>
        private void AddRedaction()
        {
            // Inches with a top-left origin form the coordinate space shared by the rectangles
            // returned from the searches and the regions built for zones.
            _gdPdf.SetMeasurementUnit(PdfMeasurementUnit.PdfMeasurementUnitInch);
            _gdPdf.AssertStatus("Failed to set measurement unit for redaction PDF post processing. Error: {0}");
            _gdPdf.SetOrigin(PdfOrigin.PdfOriginTopLeft);
            _gdPdf.AssertStatus("Failed to set origin for redaction PDF post processing. Error: {0}");

            var resultPageCount = _gdPdf.GetPageCount();
            _gdPdf.AssertStatus("Failed to set page count for redaction PDF post processing. Error: {0}");

            // Pages are numbered from 1. Every setting is evaluated on each page in turn, using
            // the page currently selected.
            for (int i = 1; i <= resultPageCount; i++)
            {
                _gdPdf.SelectPage(i);
                _gdPdf.AssertStatus("Failed to set page selection for redaction PDF post processing. Error: {0}");

                foreach (var setting in _task.Settings.PdfSettings.RedactionSettings)
                {
                    int startIndex = 0;
                    bool searchResult = false;
                    // The default is black. ColorTranslator.FromHtml accepts forms such as
                    // "#FF0000" or a named color like "Red".
                    Color redactionColor = Color.Black;
                    if (!string.IsNullOrEmpty(setting.Color))
                    {
                        redactionColor = ColorTranslator.FromHtml(setting.Color);
                    }

                    // Maps an opacity from 0 to 1 onto a byte from 0 to 255. For example, 0.5
                    // gives 127.5, and Math.Round's default rounding to even turns that into 128.
                    // A null or out-of-range value gives 255, which is fully opaque.
                    int redactionOpacity = setting.Opacity != null && !(setting.Opacity < 0 || setting.Opacity > 1) ? (int)Math.Round(255 * setting.Opacity.Value) : 255;

                    switch (setting.RedactionType)
                    {
                        case RedactionType.Text:
                            // Each comma-separated term is searched separately, and no trimming is
                            // done. For example, "a, b" searches for "a" and for " b" with its
                            // leading space.
                            foreach (var target in setting.TargetExpression.Split(','))
                            {
                                // startIndex is passed as the occurrence number and goes up by one
                                // on each pass. The first search that finds nothing ends the loop,
                                // so every occurrence on this page is covered.
                                startIndex = 1;
                                do
                                {
                                    RectangleF[] searchFoundRects = new RectangleF[0];
                                    var wholeWords = setting.WholeWords != null && setting.WholeWords.Value;
                                    var caseSensitive = setting.CaseSensitive != null && setting.CaseSensitive.Value;
                                    searchResult = _gdPdf.SearchText(target, startIndex, caseSensitive, wholeWords, false, ref searchFoundRects);
                                    _gdPdf.AssertStatus("Failed while searching for string occurance in redaction(text) PDF post processing. Error: {0}");

                                    if (searchResult)
                                    {
                                        foreach (RectangleF rect in searchFoundRects)
                                        {
                                            _gdPdf.AddRedactionRegion(rect.Left, rect.Top, rect.Width, rect.Height, redactionColor.R, redactionColor.G, redactionColor.B, (byte)redactionOpacity);
                                            _gdPdf.AssertStatus("Failed to add redaction region in redaction(text) PDF post processing. Error: {0}");
                                        }
                                    }

                                    startIndex++;
                                }
                                while (searchResult);
                            }
                            break;
                        // Unlike the text case, the whole TargetExpression is used as one regular
                        // expression with no comma splitting. It is matched occurrence by
                        // occurrence in the same way.
                        case RedactionType.Regex:
                            startIndex = 1;
                            do
                            {
                                IEnumerable<RectangleF> searchFoundRects = new List<RectangleF>();
                                var caseSensitive = setting.CaseSensitive != null && setting.CaseSensitive.Value;
                                searchResult = _gdPdf.SearchTextRegex(setting.TargetExpression, startIndex, caseSensitive, ref searchFoundRects);
                                if (searchResult)
                                {
                                    foreach (RectangleF rect in searchFoundRects)
                                    {
                                        _gdPdf.AddRedactionRegion(rect.Left, rect.Top, rect.Width, rect.Height, redactionColor.R, redactionColor.G, redactionColor.B, (byte)redactionOpacity);
                                        _gdPdf.AssertStatus("Failed to add redaction region in redaction(regex) PDF post processing. Error: {0}");
                                    }
                                }

                                startIndex++;
                            }
                            while (searchResult);
                            break;
                        case RedactionType.Zone:
                            // Only zone settings filter by page. Text and regex searches run on
                            // every page. A continue inside this switch moves on to the next
                            // setting, so this zone is skipped on pages it does not target, as
                            // well as for any unlisted Pages value.
                            switch (setting.Pages)
                            {
                                case SettingsPages.First:
                                    if (i != 1) continue;
                                    break;
                                case SettingsPages.All:
                                    break;
                                case SettingsPages.Last:
                                    if (i != resultPageCount) continue;
                                    break;
                                case SettingsPages.Predefined:
                                    if (!setting.PageNumbers.Contains(i)) continue;
                                    break;
                                default:
                                    continue;
                            }
                            // Coordinates and sizes are percentages of the page size. For example,
                            // a page width of 8.5 with CoordX 10 and SizeX 50 gives left 0.85 and
                            // width 4.25.
                            var mediaBoxWidth = _gdPdf.GetPageWidth();
                            _gdPdf.AssertStatus("Failed to get page width in redaction(zone) PDF post processing. Error: {0}");
                            var mediaBoxHeight = _gdPdf.GetPageHeight();
                            _gdPdf.AssertStatus("Failed to get page height in redaction(zone) PDF post processing. Error: {0}");
                            var left = mediaBoxWidth / 100 * setting.CoordX;
                            var top = mediaBoxHeight / 100 * setting.CoordY;
                            var width = mediaBoxWidth / 100 * setting.SizeX;
                            var height = mediaBoxHeight / 100 * setting.SizeY;
                            _gdPdf.AddRedactionRegion(left, top, width, height, redactionColor.R, redactionColor.G, redactionColor.B, (byte)redactionOpacity);
                            _gdPdf.AssertStatus("Failed to add redaction region in redaction(zone) PDF post processing. Error: {0}");

                            break;
                    }
                }
            }

            // Applies every region collected above, across all pages, in a single call.
            _gdPdf.ApplyRedaction();
            _gdPdf.AssertStatus("Failed to apply redaction for redaction PDF post processing. Error: {0}");

            // Restores an undefined unit, a bottom-left origin and page 1. The signature placement
            // later works with y = 0 at the bottom of the page.
            _gdPdf.SetMeasurementUnit(PdfMeasurementUnit.PdfMeasurementUnitUndefined);
            _gdPdf.AssertStatus("Failed to set measurement unit for redaction PDF post processing. Error: {0}");
            _gdPdf.SetOrigin(PdfOrigin.PdfOriginBottomLeft);
            _gdPdf.AssertStatus("Failed to set origin for redaction PDF post processing. Error: {0}");
            _gdPdf.SelectPage(1);
            _gdPdf.AssertStatus("Failed to set page selection for redaction PDF post processing. Error: {0}");
        }

        /// <summary>
        /// Only the lowercase keys author, title, subject and keywords map to the standard fields,
        /// because matching is case-sensitive. Any other key is written as a custom information
        /// entry. Values pass through GetMetaItemValue first.
        /// </summary>
        private void AddMetadata(ResultFile file, GdPicturePDF gdPdf)
        {
            foreach (var metaItem in _task.Settings.PdfSettings.Metadata)
            {
                var value = GetMetaItemValue(metaItem.Value, file, gdPdf);
                
                switch (metaItem.Key)
                {
                    case "author":
                        gdPdf.SetAuthor(value);
                        gdPdf.AssertStatus("Failed to set PDF metadata - Author. Error: {0}");
                        break;
                    case "title":
                        gdPdf.SetTitle(value);
                        gdPdf.AssertStatus("Failed to set PDF metadata - Title. Error: {0}");
                        break;
                    case "subject":
                        gdPdf.SetSubject(value);
                        gdPdf.AssertStatus("Failed to set PDF metadata - Subject. Error: {0}");
                        break;
                    case "keywords":
                        gdPdf.SetKeywords(value);
                        gdPdf.AssertStatus("Failed to set PDF metadata - Keywords. Error: {0}");
                        break;
                    default:
                        gdPdf.SetCustomPDFInformation(metaItem.Key, value);
                        gdPdf.AssertStatus("Failed to set PDF metadata - Custom(" + metaItem.Key + "). Error: {0}");
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces the exact placeholder values [barcode], [pages] and [zone] with data from the
        /// result file or the document. Any other value is returned unchanged.
        /// </summary>
        private string GetMetaItemValue(string metaValue, ResultFile file, GdPicturePDF gdPdf)
        {
            switch (metaValue)
            {
                case "[barcode]":
                    var barcodes = string.Empty;
                    if (file.Barcodes != null)
                    {
                        // Barcode texts are joined with commas. A file with no barcode list gives
                        // an empty string.
                        barcodes = string.Join(",", file.Barcodes.Select(x => x.Text));
                    }

                    return barcodes;
                case "[pages]":
                    // Counts pages in the document that was passed in, which is the new PDF/A
                    // document when conversion ran.
                    return gdPdf.GetPageCount().ToString();
                case "[zone]":
                    var zones = string.Empty;
                    if (file.Zones != null)
                    {
                        // Each zone value is itself a sequence. All of their items are flattened
                        // into one comma-joined string.
                        zones = string.Join(",", file.Zones.Values.SelectMany(x => x).ToList());
                    }

                    return zones;
                default:
                    return metaValue;
            }
        }

        /// <summary>
        /// Configures and applies a digital signature to the shared document, writing the signed
        /// output to file.Path. It returns the status of ApplySignature, which Process uses to
        /// decide how the file is then saved.
        /// </summary>
        private GdPictureStatus AddSignature(ResultFile file)
        {
            var ps = _task.Settings.PdfSettings.SignatureSettings;
            // The certificate is downloaded once and reused for every later file.
            if (ps.Certificate != null && _signatureCertificate == null)
            {
                if (_webClient == null)
                {
                    _webClient = new WebClient();
                }

                _signatureCertificate = _webClient.DownloadData(ps.Certificate);
            }

            double ratio = 1;
            if (ps.SignatureImage != null)
            {
                if (_signatureImage == null)
                {
                    if (_webClient == null)
                    {
                        _webClient = new WebClient();
                    }

                    _signatureImage = _webClient.DownloadData(ps.SignatureImage);
                }

                // The image bytes are added to the document as a JPEG signature stamp. The stream
                // is then rewound so a Bitmap can read the same bytes and measure the aspect
                // ratio.
                using (System.IO.Stream signatureImage = new MemoryStream(_signatureImage))
                {
                    string imgKey = _gdPdf.AddJpegImageFromStream(signatureImage);
                    _gdPdf.AssertStatus("Failed to add image for signature. Error: {0}");
                    _gdPdf.SetSignatureStampImage(imgKey);
                    _gdPdf.AssertStatus("Failed to set image for signature. Error: {0}");

                    signatureImage.Position = 0;
                    using (var bitmapImage = new Bitmap(signatureImage))
                    {
                        ratio = (double)bitmapImage.Width / (double)bitmapImage.Height;
                    }
                }
            }

            int pageWidth = (int)_gdPdf.GetPageWidth();
            int pageHeight = (int)_gdPdf.GetPageHeight();
            // The stamp is always 80 high, and its width follows the image ratio. For example, a
            // 400 by 200 image gives a ratio of 2 and a width of 160. Without an image the ratio
            // stays 1, giving 80 by 80.
            int signWidth = (int)(80 * ratio);
            int signHeight = 80;

            int signX = 0;
            int signY = 0;

            // With a bottom-left origin, Top moves the stamp to pageHeight - 80. Center and every
            // other value fall back to the bottom edge.
            switch (ps.VerticalAlignment)
            {
                case VAlignment.Top:
                    signY = pageHeight - signHeight;
                    break;
                case VAlignment.Bottom:
                    signY = 0;
                    break;
                default:
                    signY = 0;
                    break;
            }

            // Uses integer arithmetic. For example, a page width of 595 and a stamp width of 160
            // give 297 - 80 = 217 for Center. Right aligns the stamp's right edge with the page
            // edge.
            switch (ps.HorizontalAlignment)
            {
                case HAlignment.Left:
                    signX = 0;
                    break;
                case HAlignment.Center:
                    signX = pageWidth / 2 - signWidth / 2;
                    break;
                case HAlignment.Right:
                    signX = pageWidth - signWidth;
                    break;
                default:
                    signX = 0;
                    break;
            }

            // The position is set only for a visible signature. An invisible one skips it.
            if (ps.Visible)
            {
                _gdPdf.SetSignaturePos(signX, signY, signWidth, signHeight);
                _gdPdf.AssertStatus("Failed to set position for signature. Error: {0}");
            }
            // The certificate is read as PKCS#12, with an empty password when none is configured.
            using (System.IO.Stream stream = new MemoryStream(_signatureCertificate))
            {
                _gdPdf.SetSignatureCertificateFromP12(stream, string.IsNullOrEmpty(ps.CertificatePassword) ? "" : ps.CertificatePassword);
                _gdPdf.AssertStatus("Failed to set certificate for signature. Error: {0}");
            }
            // Empty strings stand in for missing name, reason, location and contact.
            _gdPdf.SetSignatureInfo(
                string.IsNullOrEmpty(ps.Name) ? "" : ps.Name,
                string.IsNullOrEmpty(ps.Reason) ? "" : ps.Reason,
                string.IsNullOrEmpty(ps.Location) ? "" : ps.Location,
                string.IsNullOrEmpty(ps.Contact) ? "" : ps.Contact);
            _gdPdf.AssertStatus("Failed to set info for signature. Error: {0}");
            // NotCertified signs the document without certifying it.
            _gdPdf.SetSignatureCertificationLevel(PdfSignatureCertificationLevel.NotCertified);
            _gdPdf.AssertStatus("Failed to set certification level for signature. Error: {0}");

            // A timestamp is requested only when a server is configured. Missing credentials are
            // sent as empty strings.
            if (!string.IsNullOrEmpty(ps.TimestampServer))
            {
                _gdPdf.SetSignatureTimestampInfo(
                    ps.TimestampServer,
                    string.IsNullOrEmpty(ps.TimestampServerUsername) ? "" : ps.TimestampServerUsername,
                    string.IsNullOrEmpty(ps.TimestampServerPassword) ? "" : ps.TimestampServerPassword);
                _gdPdf.AssertStatus("Failed to set timestamp for signature. Error: {0}");
            }

            // Signs in CAdES mode and writes the signed document to the result path. The returned
            // status tells Process whether the signed file must be reloaded before encryption.
            var result = _gdPdf.ApplySignature(file.Path, PdfSignatureMode.PdfSignatureModeAdobeCADES, false);
            _gdPdf.AssertStatus("Failed to apply the signature. Error: {0}");
            return result;
        }
    }
}
