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
        ImageQualityVeryVeryHigh
    }
}
