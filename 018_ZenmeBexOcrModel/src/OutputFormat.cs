namespace ZenmeBex.Ocr.Model
{
    /// <summary>
    /// Serialized as numbers, so keep member order stable.
    /// </summary>
    public enum OutputFormat
    {
        SearchablePdf,
        Text,
        Doc,
        DocX,
        XlsX,
        Pdf,
        Tiff
    }
}
