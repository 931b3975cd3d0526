namespace ZenmeBex.Contracts.Entities
{
    /// <summary>
    /// Whether a flow is started by a scan or by files arriving in a folder.
    /// </summary>
    public enum FlowType
    {
        ScanFlow,

        HotFolder,

        // Names the web application (016) uses.
        Mailbox = 2,

        // The root scan folder, which the licence integrity check (016 Tasks) does not count.
        ScanFolder = 3,

        // Tabs of the web application's flow list (016 ScanFlow Index): flows started from the web
        // and from mobile devices.
        Web = 4,

        Mobile = 5
    }
}
