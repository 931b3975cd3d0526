namespace ZenmeBex.Ocr.Model
{
    /// <summary>
    /// Serialized as numbers, so keep member order stable.
    /// </summary>
    public enum RedactionType
    {
        Text,
        Regex,
        Zone,

        // The name the scan back end (001) uses: a region given by position and size.
        RedactionSize = Zone
    }
}
