namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Stage of the processing pipeline that a job is in.
    /// </summary>
    public enum ProcessingType
    {
        OcrDestination,

        PrintSource,

        MobileOcr
    }
}
