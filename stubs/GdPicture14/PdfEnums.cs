// Stand-in for GdPicture14: the PDF settings the OCR core passes.
using System;

namespace GdPicture14
{
    /// <summary>
    /// Undefined measures in PDF points (1/72 inch).
    /// </summary>
    public enum PdfMeasurementUnit
    {
        PdfMeasurementUnitUndefined,
        PdfMeasurementUnitInch
    }

    public enum PdfOrigin
    {
        PdfOriginBottomLeft,
        PdfOriginTopLeft
    }

    /// <summary>
    /// The PDF/A-1, -2 and -3 levels are written by gs (which writes conformance level B for each);
    /// the others are written as plain PDF of that version.
    /// </summary>
    public enum PdfConformance
    {
        PDF,
        PDF1_4,
        PDF1_5,
        PDF1_6,
        PDF1_7,
        PDF2_0,
        PDF_A_1a,
        PDF_A_1b,
        PDF_A_2a,
        PDF_A_2b,
        PDF_A_2u,
        PDF_A_3a,
        PDF_A_3b,
        PDF_A_3u,
        PDF_A_4,
        PDF_A_4e,
        PDF_A_4f,
        PDF_UA_1
    }

    public enum PdfConversionConformance
    {
        PDF_A_1a,
        PDF_A_1b,
        PDF_A_2a,
        PDF_A_2b,
        PDF_A_2u,
        PDF_A_3a,
        PDF_A_3b,
        PDF_A_3u
    }

    /// <summary>
    /// Accepted and not applied: images are stored as the PdfCompression settings say.
    /// </summary>
    [Flags]
    public enum PdfAdvancedImageCompression
    {
        PdfCompressionNone = 0,
        PdfCompressionMRC = 1,
        PdfCompressionColorDetection = 2
    }

    /// <summary>
    /// JPEG and JPEG 2000 store JPEG images; the others store lossless (Flate) images.
    /// </summary>
    public enum PdfCompression
    {
        PdfCompressionFlate,
        PdfCompressionJPEG,
        PdfCompressionJPEG2000,
        PdfCompressionCCITT4,
        PdfCompressionJBIG2
    }

    public enum PdfEncryption
    {
        PdfEncryption256BitAES
    }

    public enum PdfSignatureCertificationLevel
    {
        NotCertified
    }

    public enum PdfSignatureMode
    {
        PdfSignatureModeAdobeCADES
    }
}
