namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Stage of the processing pipeline that a job is in.
    /// </summary>
    public enum ProcessingType
    {
        OcrDestination,

        PrintSource,

        MobileOcr,

        // Names the web application (016) uses.
        Print = PrintSource,

        Ocr = OcrDestination,

        DAV = 3,

        // Destinations offered by the web application's type-ahead (016 AutocompleteController).
        Field = 4
    }
}
