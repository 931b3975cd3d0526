namespace ZenmeBex.Ocr.Model
{
    /// <summary>
    /// Best is zero, so it is the default wherever the field is not nullable.
    /// </summary>
    public enum OcrModel
    {
        Best,
        Fast,

        // Names the OCR core (017) and the scan back end (001) use.
        Slow = Best,
        Advance = Best,
        Standard = Fast
    }
}
