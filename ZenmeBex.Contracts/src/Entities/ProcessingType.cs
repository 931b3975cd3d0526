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

        // The storages of the web application (016 StorageController).
        DAV = 3,

        // Destinations offered by the web application's type-ahead (016 AutocompleteController).
        Field = 4
    }
}
