// Stand-in for GdPicture14: GdPicturePDF, a PDF document held by PDFsharp; reading goes to poppler, PDF/A to gs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;

namespace GdPicture14
{
    public partial class GdPicturePDF : IDisposable
    {
        private PdfDocument _document;
        private PdfConformance _conformance = PdfConformance.PDF;
        private int _pageNumber;
        private PdfMeasurementUnit _unit = PdfMeasurementUnit.PdfMeasurementUnitUndefined;
        private PdfOrigin _origin = PdfOrigin.PdfOriginBottomLeft;
        private GdPictureStatus _status = GdPictureStatus.OK;

        /// <summary>
        /// The document as bytes, valid while _contentVersion equals _version (each change counts up
        /// _version); poppler and gs read it from the scratch folder.
        /// </summary>
        private byte[] _content;
        private int _version;
        private int _contentVersion = -1;
        private string _scratchFolder;
        private string _contentFile;
        private int _contentFileVersion = -1;

        private bool _compression;
        private PdfCompression _colorCompression = PdfCompression.PdfCompressionFlate;
        private int _jpegQuality = 75;

        public GdPictureStatus GetStat()
        {
            return _status;
        }

        /// <summary>
        /// Reads the whole file, so it may be overwritten while the document is open.
        /// </summary>
        public GdPictureStatus LoadFromFile(string filePath, bool loadInMemory)
        {
            try
            {
                var content = File.ReadAllBytes(filePath);
                _document = PdfReader.Open(new MemoryStream(content), PdfDocumentOpenMode.Modify);
                _conformance = PdfConformance.PDF;
                _pageNumber = _document.PageCount > 0 ? 1 : 0;
                Changed();
                _content = content;
                _contentVersion = _version;
                return _status = GdPictureStatus.OK;
            }
            catch (Exception)
            {
                _document = null;
                return _status = GdPictureStatus.GenericError;
            }
        }

        public GdPictureStatus NewPDF(PdfConformance conformance)
        {
            _document = new PdfDocument();
            _conformance = conformance;
            switch (conformance)
            {
                case PdfConformance.PDF1_4: _document.Version = 14; break;
                case PdfConformance.PDF1_5: _document.Version = 15; break;
                case PdfConformance.PDF1_6: _document.Version = 16; break;
                case PdfConformance.PDF1_7: _document.Version = 17; break;
                case PdfConformance.PDF2_0: _document.Version = 20; break;
            }

            _pageNumber = 0;
            Changed();
            return _status = GdPictureStatus.OK;
        }

        public GdPictureStatus CloseDocument()
        {
            _document = null;
            _pageNumber = 0;
            _redactions.Clear();
            Changed();
            return _status = GdPictureStatus.OK;
        }

        public void Dispose()
        {
            CloseDocument();
            Tools.DeleteFolder(_scratchFolder);
            _scratchFolder = null;
        }

        public int GetPageCount()
        {
            if (_document == null)
            {
                _status = GdPictureStatus.InvalidParameter;
                return -1;
            }

            _status = GdPictureStatus.OK;
            return _document.PageCount;
        }

        /// <summary>
        /// Pages count from 1.
        /// </summary>
        public GdPictureStatus SelectPage(int pageNumber)
        {
            if (_document == null || pageNumber < 1 || pageNumber > _document.PageCount)
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            _pageNumber = pageNumber;
            return _status = GdPictureStatus.OK;
        }

        public GdPictureStatus SetMeasurementUnit(PdfMeasurementUnit unit)
        {
            _unit = unit;
            return _status = GdPictureStatus.OK;
        }

        public GdPictureStatus SetOrigin(PdfOrigin origin)
        {
            _origin = origin;
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// The selected page's width in the measurement unit.
        /// </summary>
        public float GetPageWidth()
        {
            var page = SelectedPage();
            return page == null ? 0 : ToUnit(page.Width.Point);
        }

        public float GetPageHeight()
        {
            var page = SelectedPage();
            return page == null ? 0 : ToUnit(page.Height.Point);
        }

        /// <summary>
        /// Adds a page the size of the image at its resolution, showing the image. JPEG (at the set
        /// quality) is used when compression is on and colour images are to be JPEG or JPEG 2000;
        /// otherwise the image is stored losslessly.
        /// </summary>
        public GdPictureStatus AddImageFromGdPictureImage(int imageId, PdfAdvancedImageCompression advancedCompression)
        {
            var bitmap = ImageStore.Get(imageId);
            if (_document == null || bitmap == null)
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            var width = bitmap.Width * 72.0 / (bitmap.HorizontalResolution > 0 ? bitmap.HorizontalResolution : 96);
            var height = bitmap.Height * 72.0 / (bitmap.VerticalResolution > 0 ? bitmap.VerticalResolution : 96);
            var page = _document.AddPage();
            page.Width = XUnit.FromPoint(width);
            page.Height = XUnit.FromPoint(height);
            using (var graphics = XGraphics.FromPdfPage(page))
            {
                graphics.DrawImage(XImage.FromStream(Encode(bitmap)), 0, 0, width, height);
            }

            _pageNumber = _document.PageCount;
            Changed();
            return _status = GdPictureStatus.OK;
        }

        public GdPictureStatus EnableCompression(bool enable)
        {
            _compression = enable;
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// Pages hold 24-bit images, so the bitonal setting is kept and not used.
        /// </summary>
        public GdPictureStatus SetCompressionForBitonalImage(PdfCompression compression)
        {
            return _status = GdPictureStatus.OK;
        }

        public GdPictureStatus SetCompressionForColorImage(PdfCompression compression)
        {
            _colorCompression = compression;
            return _status = GdPictureStatus.OK;
        }

        public GdPictureStatus SetJpegQuality(int quality)
        {
            _jpegQuality = quality;
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// JPEG 2000 images are written as JPEG at the JPEG quality, so this one is not used.
        /// </summary>
        public GdPictureStatus SetJpeg2000Quality(int quality)
        {
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// Mixed raster content is not made here: pages keep their one image.
        /// </summary>
        public GdPictureStatus SetMRCPreserveSmoothing(bool preserveSmoothing)
        {
            return _status = GdPictureStatus.OK;
        }

        public GdPictureStatus SetMRCImageBackgroundResolution(float resolution)
        {
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// The PDF version of the document, e.g. "1.7".
        /// </summary>
        public string GetVersion()
        {
            if (_document == null)
            {
                _status = GdPictureStatus.InvalidParameter;
                return string.Empty;
            }

            _status = GdPictureStatus.OK;
            return (_document.Version / 10) + "." + (_document.Version % 10);
        }

        /// <summary>
        /// PDFsharp embeds only the glyphs it uses, so there is nothing more to pack.
        /// </summary>
        public GdPictureStatus PackFonts()
        {
            return _status = _document == null ? GdPictureStatus.InvalidParameter : GdPictureStatus.OK;
        }

        public GdPictureStatus SaveToFile(string filePath)
        {
            return Save(filePath, null, null);
        }

        /// <summary>
        /// Packing compresses the content streams; PDFsharp writes no linearized (fast web view) files.
        /// </summary>
        public GdPictureStatus SaveToFile(string filePath, bool packDocument, bool linearize)
        {
            if (_document != null)
            {
                _document.Options.CompressContentStreams = packDocument;
                Changed();
            }

            return Save(filePath, null, null);
        }

        /// <summary>
        /// Encrypts with AES-256 (PDF 2.0 security handler, revision 6); without an owner password the
        /// user password is the owner's too. The eight permission flags are not applied: the file allows
        /// everything.
        /// </summary>
        public GdPictureStatus SaveToFile(string filePath, PdfEncryption encryption, string userPassword, string ownerPassword,
            bool permission1, bool permission2, bool permission3, bool permission4,
            bool permission5, bool permission6, bool permission7, bool permission8)
        {
            return Save(filePath, userPassword, ownerPassword ?? userPassword);
        }

        /// <summary>
        /// Has gs write the document as PDF/A (conformance level B of the part asked for).
        /// </summary>
        public GdPictureStatus ConvertToPDFA(string filePath, PdfConversionConformance conformance, bool option1, bool option2)
        {
            if (_document == null || _document.PageCount == 0)
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            try
            {
                File.WriteAllBytes(filePath, Ghostscript.ToPdfA(Content(), PdfAPart(conformance.ToString())));
                return _status = GdPictureStatus.OK;
            }
            catch (InvalidOperationException)
            {
                return _status = GdPictureStatus.GenericError;
            }
        }

        /// <summary>
        /// Appends a copy of the source document's page (from 1).
        /// </summary>
        public GdPictureStatus ClonePage(GdPicturePDF source, int pageNumber)
        {
            if (_document == null || source._document == null || pageNumber < 1 || pageNumber > source._document.PageCount)
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            using (var import = PdfReader.Open(new MemoryStream(source.Content()), PdfDocumentOpenMode.Import))
            {
                _document.AddPage(import.Pages[pageNumber - 1]);
            }

            _pageNumber = _document.PageCount;
            Changed();
            return _status = GdPictureStatus.OK;
        }

        public GdPictureStatus SetAuthor(string author)
        {
            return SetInformation(i => i.Author = author);
        }

        public GdPictureStatus SetTitle(string title)
        {
            return SetInformation(i => i.Title = title);
        }

        public GdPictureStatus SetSubject(string subject)
        {
            return SetInformation(i => i.Subject = subject);
        }

        public GdPictureStatus SetKeywords(string keywords)
        {
            return SetInformation(i => i.Keywords = keywords);
        }

        /// <summary>
        /// An entry of the document information dictionary under the given key.
        /// </summary>
        public GdPictureStatus SetCustomPDFInformation(string key, string value)
        {
            return SetInformation(i => i.Elements.SetString("/" + key, value ?? string.Empty));
        }

        private GdPictureStatus SetInformation(Action<PdfDocumentInformation> set)
        {
            if (_document == null)
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            set(_document.Info);
            Changed();
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// PDF/A-1 to -3 documents go through gs, which keeps the standard information entries; the
        /// custom ones are put back afterwards.
        /// </summary>
        private GdPictureStatus Save(string filePath, string userPassword, string ownerPassword)
        {
            if (_document == null || _document.PageCount == 0)
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            try
            {
                var content = Content();
                var part = PdfAPart(_conformance.ToString());
                if (userPassword != null)
                {
                    using (var document = PdfReader.Open(new MemoryStream(content), PdfDocumentOpenMode.Modify))
                    {
                        document.SecuritySettings.UserPassword = userPassword;
                        document.SecuritySettings.OwnerPassword = ownerPassword;
                        document.SecurityHandler.SetEncryption(PdfDefaultEncryption.V5);
                        document.Save(filePath);
                    }
                }
                else if (part > 0 && part < 4)
                {
                    var converted = Ghostscript.ToPdfA(content, part);
                    var custom = _document.Info.Elements.Keys.Where(k => !StandardInformation.Contains(k)).ToList();
                    if (custom.Count == 0)
                    {
                        File.WriteAllBytes(filePath, converted);
                    }
                    else
                    {
                        using (var document = PdfReader.Open(new MemoryStream(converted), PdfDocumentOpenMode.Modify))
                        {
                            foreach (var key in custom)
                            {
                                document.Info.Elements[key] = _document.Info.Elements[key];
                            }

                            document.Save(filePath);
                        }
                    }
                }
                else
                {
                    File.WriteAllBytes(filePath, content);
                }

                return _status = GdPictureStatus.OK;
            }
            catch (Exception)
            {
                return _status = GdPictureStatus.GenericError;
            }
        }

        private static readonly string[] StandardInformation =
            { "/Title", "/Author", "/Subject", "/Keywords", "/Creator", "/Producer", "/CreationDate", "/ModDate", "/Trapped" };

        /// <summary>
        /// 1, 2, 3 or 4 for a PDF/A conformance name such as "PDF_A_2b"; 0 for the others.
        /// </summary>
        private static int PdfAPart(string conformance)
        {
            return conformance.StartsWith("PDF_A_") ? conformance[6] - '0' : 0;
        }

        private PdfPage SelectedPage()
        {
            if (_document == null || _pageNumber < 1 || _pageNumber > _document.PageCount)
            {
                _status = GdPictureStatus.InvalidParameter;
                return null;
            }

            _status = GdPictureStatus.OK;
            return _document.Pages[_pageNumber - 1];
        }

        private float ToUnit(double points)
        {
            return (float)(_unit == PdfMeasurementUnit.PdfMeasurementUnitInch ? points / 72 : points);
        }

        private double ToPoints(float value)
        {
            return _unit == PdfMeasurementUnit.PdfMeasurementUnitInch ? value * 72.0 : value;
        }

        private void Changed()
        {
            _version++;
        }

        /// <summary>
        /// The document as PDFsharp writes it now. PDFsharp writes a document once, so it is opened
        /// again from what was written.
        /// </summary>
        private byte[] Content()
        {
            if (_contentVersion != _version)
            {
                using (var stream = new MemoryStream())
                {
                    _document.Save(stream, false);
                    _content = stream.ToArray();
                }

                _document = PdfReader.Open(new MemoryStream(_content), PdfDocumentOpenMode.Modify);
                _contentVersion = _version;
            }

            return _content;
        }

        /// <summary>
        /// The document written to the scratch folder, for poppler and gs.
        /// </summary>
        private string ContentFile()
        {
            var content = Content();
            if (_contentFileVersion != _version)
            {
                _contentFile = Path.Combine(ScratchFolder(), "document.pdf");
                File.WriteAllBytes(_contentFile, content);
                _contentFileVersion = _version;
            }

            return _contentFile;
        }

        private Stream Encode(Bitmap bitmap)
        {
            var stream = new MemoryStream();
            if (_compression && (_colorCompression == PdfCompression.PdfCompressionJPEG || _colorCompression == PdfCompression.PdfCompressionJPEG2000))
            {
                var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                var parameters = new EncoderParameters(1);
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Max(0, Math.Min(100, _jpegQuality)));
                bitmap.Save(stream, codec, parameters);
            }
            else
            {
                bitmap.Save(stream, ImageFormat.Png);
            }

            stream.Position = 0;
            return stream;
        }
    }
}
