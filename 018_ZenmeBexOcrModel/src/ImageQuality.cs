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

        // Names the OCR core's PdfExporter (017) uses.
        Low = ImageQualityLow,
        Medium = ImageQualityMedium,
        High = ImageQualityHigh,
        VeryHigh = ImageQualityVeryHigh,
        VeryLow = 5
    }
}
