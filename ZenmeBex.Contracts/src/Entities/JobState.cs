namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Values are powers of two, so states can be combined as flags; Waiting | Shared is 17.
    /// </summary>
    [Utils.LocalizableEnum]
    public enum JobState
    {
        Unknown = 0,
        
        Waiting = 1,

        Printed = 2,

        Deleted = 4,

        Processing = 8,

        Shared = 16,

        ARCHIVED = 32,

        Local = 256,

        Error = 512,

        ProcessedCopied = 1024,

        Pending = 2048,

        // Jobs in a queue connector (016 Mfp Simple, Api/Connector).
        DestinationSelected = 8192,

        Queued = 16384,

        Scanned = 32768,

        Cancelled = 65536,

        // The second spooler folder (016 Terminal Print, Api/Connector, 015 ZenmeBexStorage).
        Stop = 131072,

        // Accounted while still processing, before the delivery marks it printed (016 AccountingChecker).
        Processed = 262144,

        // The Fiery checker's job whose copy is still to be accounted (016 FieryChecker).
        CopyPrintPending = 524288
    }
}
