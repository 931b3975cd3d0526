namespace ZenmeBex.Contracts.Enums
{
    public enum LogType
    {
        /// <summary>
        /// Which process wrote the log.
        /// </summary>
        Web,

        Service,

        // Names the web application (016) uses.
        CurrentInfo = Web
    }
}
