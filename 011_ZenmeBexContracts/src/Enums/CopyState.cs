namespace ZenmeBex.Contracts.Enums
{
    public enum CopyState
    {
        /// <summary>
        /// Lifecycle states of a single copy.
        /// </summary>
        Printing,

        Printed,

        Error,

        Deleted,

        // Names the web application (016) uses: sent and not yet accounted, done, failed.
        InProgress = Printing,

        Processing = Printing,

        NotAccounted = Printing,

        Finished = Printed,

        Accounted = Printed,

        Valid = Printed,

        Broken = Error,

        Copied = Printed,

        Initialized = Printing,

        Failed = Error,

        Canceled = 4,

        // Name the HP statistics parser (016 hp/AccountingParser) uses.
        Success = Printed,

        // Name the Xerox job approval (016 Helpers/JobLimit) uses: made for a print, not yet accounted.
        Created = Printing,

        // Queued before delivery and pending on the device: not yet accounted.
        Queued = Printing,

        Pending = Printing,

        // Cancelled, as IPP's job state "canceled" (CopyStateHelper.ParseIpp).
        Cancelled = Deleted
    }
}
