namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// A mailbox that jobs are sent to by mail; Subject and Body are the message that tells a new
    /// user the PIN (Body takes the PIN as {0}); null means the default text.
    /// The service (006) reads it for mobile print (FlowId 0) or for a scan flow.
    /// </summary>
    public class MailboxConfiguration
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public long Id { get; set; }

        public long FlowId { get; set; }

        public InboxType InboxType { get; set; }

        public string Server { get; set; }

        public int Port { get; set; }

        public bool UseSsl { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Whether a sender who is no user gets a guest account.
        /// </summary>
        public bool AllowGuests { get; set; }

        /// <summary>
        /// Days a guest account lasts.
        /// </summary>
        public int Expiration { get; set; }

        /// <summary>
        /// The department of guest accounts.
        /// </summary>
        public long? DepartmentId { get; set; }

        /// <summary>
        /// Equal when every setting is equal, so a changed mailbox is read again with its new
        /// settings.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as MailboxConfiguration;
            return other != null
                   && Subject == other.Subject
                   && Body == other.Body
                   && Id == other.Id
                   && FlowId == other.FlowId
                   && InboxType == other.InboxType
                   && Server == other.Server
                   && Port == other.Port
                   && UseSsl == other.UseSsl
                   && Username == other.Username
                   && Password == other.Password
                   && AllowGuests == other.AllowGuests
                   && Expiration == other.Expiration
                   && DepartmentId == other.DepartmentId;
        }
    }
}
