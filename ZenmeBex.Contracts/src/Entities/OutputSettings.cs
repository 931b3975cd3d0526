/*
 * Holds how a scanned document is turned into output: file format, separation, barcode, OCR, image
 * clean-up and PDF options, with defaults set in the constructor. NeedsOcr, NeedsAbbyy and IsPdf
 * derive their answers from Format alone, and HasImageEnhancement from the five clean-up switches.
 * The file also declares UnauthorizedAccess, a record of a value with its source, device and
 * access time.
 */
using System;
using System.Linq;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities
{
    public class OutputSettings
    {
        public string Filename { get; set; }
        public Format Format { get; set; }
        public MetadataTypes Metadata { get; set; }
        public SeparateMode Separation { get; set; }
        public int SeparationNumberOfPages { get; set; }
        public BarcodeType Barcode { get; set; }
        public OcrModes OcrMode { get; set; }
        public String OcrLanguage { get; set; }
        public Boolean OrientationDetection { get; set; }
        public Boolean SplittingPages { get; set; }
        public Boolean Deskewing { get; set; }
        public Boolean Despeckling { get; set; }
        public Boolean TextureFiltering { get; set; }
        public TextureColors TextureColor { get; set; }
        public TextureTypes TextureType { get; set; }
        public bool RemovePageWithBarcode { get; set; }
        public RemoveBlankPagesType RemoveBlankPages { get; set; }
        public PdfaType PdfaType { get; set; }
        public String RegEx { get; set; }
        /// <summary>
        /// Zone definitions as a JSON array string; ScanFlow stores it in its own column, apart
        /// from the rest of these settings.
        /// </summary>
        public string Zones { get; set; }

        /// <summary>
        /// PDF settings of the ZenmeBex OCR engine (017), and which of them are in use.
        /// </summary>
        public ZenmeBex.Ocr.Model.PdfSettings PdfSettings { get; set; }
        public bool PdfMetadataEnabled { get; set; }
        public bool PdfEncryptionEnabled { get; set; }
        public bool PdfWatermarkEnabled { get; set; }
        public string PdfWatermarkImageFile { get; set; }
        public bool PdfSignatureEnabled { get; set; }
        public string PdfSignatureImageFile { get; set; }
        public bool PdfSignatureUserSpecific { get; set; }
        public string PdfSignatureCertificateFile { get; set; }
        
        #region Format conversion

        /// <summary>
        /// Formats for which NeedsOcr is true; Pdf and Tiff are not among them, so those skip OCR.
        /// </summary>
        private readonly Format[] _needsOcr = {
            Format.Excel, Format.Excel2005, Format.PdfA, Format.PdfC,
            Format.PowerPoint, Format.Rtf, Format.Text, Format.Word, Format.Word2005,
            Format.OdPdf, Format.OdPdfA, Format.OdPdfC, Format.OdText, Format.OdTiff, Format.OdWord
        };
        
        public OutputSettings()
        {
            // Defaults are PDF/A output as one document, with barcode autodetection and
            // accuracy-first OCR, so a new instance already needs OCR.
            Format = Format.PdfA;
            Separation = SeparateMode.OneDocument;
            Barcode = BarcodeType.Autodetect;
            Metadata = MetadataTypes.None;
            OcrMode = OcrModes.Accuracy;
            TextureColor = TextureColors.Blue;
            TextureType = TextureTypes.Stamp;
            // PdfSettings and its redaction list start non-null, so callers can add redactions
            // without a null check.
            PdfSettings = new ZenmeBex.Ocr.Model.PdfSettings { RedactionSettings = new System.Collections.Generic.List<ZenmeBex.Ocr.Model.PdfRedactionSettings>() };

            SeparationNumberOfPages = 1;
		}
        
        public bool HasImageEnhancement()
        {
            return OrientationDetection || SplittingPages || Deskewing || Despeckling || TextureFiltering;
        }

        /// <summary>
        /// Determines whether scanning needs OCR operations
        /// </summary>
        /// <returns>True, if OCR is required</returns>
        public bool NeedsOcr()
        {
            return _needsOcr.Contains(Format);
        }

        public bool NeedsAbbyy()
        {
            // Gives the same answer as NeedsOcr.
            return NeedsOcr();
        }

        private bool TiffWithSeparation()
        {
            return Format == Format.Tiff && Separation != SeparateMode.OneDocument;
        }

        public bool IsPdf()
        {
            // Pdf, PdfA and PdfC count as PDF; the Od variants in _needsOcr do not.
            return Format == Format.Pdf || Format == Format.PdfA || Format == Format.PdfC;
        }
        #endregion
    }
    public class UnauthorizedAccess : IBaseEntity
    {
        #region Constructors

        public UnauthorizedAccess()
        {
            // AccessTime is stamped with local time when the record is created and can be
            // overwritten afterwards.
            AccessTime = DateTime.Now;
        }

        #endregion

        public Int64 Id { get; set; }
        public String Value { get; set; }
        public UnauthorizedAccessSource Source { get; set; }
        public DateTime AccessTime { get; set; }
        public Device Device { get; set; }
    }
}
