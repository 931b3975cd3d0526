using System.Net.Mail;

namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Settings of the e-mail destination: the SMTP server, the sender, an optional fixed
    /// recipient, the message text and the attachment limit (MB) above which the scan is stored
    /// in ZenmeBex and a link is sent instead.
    /// </summary>
    public class SmtpConfiguration
    {
        public string Server { get; set; }

        public int Port { get; set; } = 25;

        public bool Ssl { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string Sender { get; set; }

        public string Recipient { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public decimal LimitAttachment { get; set; }

        public string LimitSubject { get; set; }

        public string LimitBody { get; set; }

        public bool IsOk()
        {
            return !string.IsNullOrEmpty(Server);
        }

        public SmtpClient ToSmtpClient()
        {
            return ToMailConfig().ToSmtpClient();
        }

        public MailConfig ToMailConfig()
        {
            return new MailConfig
            {
                Server = Server,
                Port = Port,
                Ssl = Ssl,
                Login = Login,
                Password = Password,
                Sender = Sender ?? Login
            };
        }
    }
}
