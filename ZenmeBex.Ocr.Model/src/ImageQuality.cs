namespace ZenmeBex.Ocr.Model
{
    /// <summary>
    /// Serialized as numbers, ordered from lowest to highest quality.
    /// </summary>
    public enum ImageQuality
    {
        ImageQualityLow,
        ImageQualityMedium,
        ImageQualityHigh,
        ImageQualityVeryHigh,
        ImageQualityVeryVeryHigh,

        // The lowest quality the OCR core's PdfExporter (017) offers.
        VeryLow = 5
    }
}
