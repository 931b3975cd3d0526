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
        Tiff,

        // Formats the scan back end (001) asks for.
        ImagePlusTxt = 7,
        ImageTxt = 8,
        PdfMrc = 9
    }
}
