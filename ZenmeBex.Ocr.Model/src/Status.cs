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

        // The state the OCR core (017) counts as finished besides Completed and ProcessingFailed.
        Canceled = 6
    }
}
