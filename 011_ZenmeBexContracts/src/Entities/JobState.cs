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

        WAITING = Waiting,

        DONE = Printed,

        DELETED = Deleted,

        ARCHIVED = 32,

        Ready = Waiting,

        ImportComplete = 64,

        ExportComplete = 128,

        Local = 256,

        // Names the web application (016) uses.
        Printing = Processing,

        Finished = Printed,

        Processed = Printed,

        Error = 512,

        ProcessedCopied = 1024,

        Pending = 2048,

        PendingCancel = 4096,

        Reserved = 8192,

        Queued = 16384,

        Scanned = 32768,

        // The tabs of the panels' print release (016 Mfp Print/Index).
        active = Waiting,

        completed = Printed,

        Held = Waiting,

        CopyPrintPending = Pending,

        Cancelled = 65536,

        // The Simple panel's lists (016 Mfp Simple): held jobs, and jobs in a queue connector
        // (counted as Reserved by Api/Connector).
        Prepared = Waiting,

        DestinationSelected = Reserved,
        // The label of the terminal's second spooler tab (016 Terminal Print).
        Stop = 131072
    }
}
