namespace ZenmeBex.Contracts.Enums
{
    /// <summary>
    /// Severity of the alert
    /// </summary>
    public enum AlertSeverity
    {
        /// <summary>
        /// Undefined is used when no severity was reported.
        /// </summary>
        Undefined,

        Other,

        U1,

        Critical,

        Warning,

        WarningBinaryChangeEvent
    }
}
