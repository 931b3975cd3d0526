namespace ZenmeBex.ScanBackend
{
    /// <summary>
    /// Overall status of a report
    /// </summary>
    public enum ReportStatus
    {
        /// <summary>
        /// Values run from best to worst, Failed highest.
        /// </summary>
        Ok = 0,
        Warning = 1,
        Failed = 2,
    }
}
