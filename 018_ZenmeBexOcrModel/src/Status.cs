namespace ZenmeBex.Ocr.Model
{
    /// <summary>
    /// Serialized as numbers, so keep member order stable.
    /// </summary>
    public enum Status
    {
        Submitted,
        Queued,
        InProgress,
        Completed,
        ProcessingFailed,
        Deleted,

        // Names the OCR core (017) and the scan back end (001) use.
        Registered = Submitted,
        Failed = ProcessingFailed,
        Done = Completed,
        Canceled = 6
    }
}
