/*
 * Builds an SmtpClient from the stored server settings; SmtpConfiguration.ToMailConfig fills one
 * of these, so both use the same client setup.
 */
using System.Net;
using System.Net.Mail;

namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// SMTP server used for notices to users and to the administrator.
    /// </summary>
    public class MailConfig
    {
        public string Server { get; set; }

        /// <summary>
        /// Port 25 unless the saved JSON gives another.
        /// </summary>
        public int Port { get; set; } = 25;

        public bool Ssl { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string Sender { get; set; }

        public string AdminEmail { get; set; }

        public SmtpClient ToSmtpClient()
        {
            var client = new SmtpClient(Server, Port) { EnableSsl = Ssl };
            // With no login no credentials are set and the server is used without authentication;
            // a login with an empty password is still passed.
            if (!string.IsNullOrEmpty(Login))
            {
                client.Credentials = new NetworkCredential(Login, Password);
            }
            return client;
        }
    }
}
