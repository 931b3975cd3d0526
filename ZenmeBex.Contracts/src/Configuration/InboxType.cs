namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Type of inbox
    /// </summary>
    public enum InboxType
    {
        /// <summary>
        /// POP3 inbox
        /// </summary>
        Pop3 = 0,

        /// <summary>
        /// IMAP inbox
        /// </summary>
        Imap = 1
    }
}
