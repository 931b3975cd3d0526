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

        // Names the scan back end (001) uses.
        PdfA = SearchablePdf,
        ImagePlusTxt = 7,
        ImageTxt = 8,
        PdfMrc = 9
    }
}
