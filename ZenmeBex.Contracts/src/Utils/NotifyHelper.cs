/*
 * Sends a plain or HTML mail from the configured sender to an address, optionally with one file
 * attached, through the SMTP client the mail configuration builds. NotifyAdmin sends through the
 * same path to the configured admin address.
 */
using ZenmeBex.Contracts.Configuration;
using System;
using System.Net.Mail;
using NLog;

namespace ZenmeBex.Contracts.Utils
{
    /// <summary>
    /// Sends mail notices; failures are logged, never thrown.
    /// </summary>
    public class NotifyHelper
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        private MailConfig Config { get; set; }

        public NotifyHelper(MailConfig config)
        {
            Config = config;
        }

        public void Notify(string address, string subject, string message, string filename = null, bool isBodyHtml = false)
        {
            // Checked first because no From address can be built without a sender; it is logged as
            // an error since it points at configuration.
            if (String.IsNullOrEmpty(Config.Sender))
            {
                _log.Error("Please fill email configuration. Sender cannot be empty!");
                return;
            }

            if (String.IsNullOrEmpty(address))
            {
                _log.Warn("Unable to send notification to empty email.");
                return;
            }

            try
            {
                // Message is disposed only after a successful send.
                var sc = Config.ToSmtpClient();
                var msg = new MailMessage
                {
                    From = new MailAddress(Config.Sender),
                    Subject = subject,
                    Body = message,
                    IsBodyHtml = isBodyHtml
                };

                // The string is parsed as an address list, so comma-separated addresses each
                // become a recipient.
                msg.To.Add(address);

                if (!String.IsNullOrEmpty(filename))
                {
                    msg.Attachments.Add(new Attachment(filename));
                }

                // A bad address, a missing attachment file or an SMTP failure ends in the catch
                // below.
                sc.Send(msg);
                msg.Dispose();
            }
            catch (Exception ex)
            {
                _log.Error("Problem during sending email to {0}. {1}", address, ex);
            }
        }

        public void NotifyAdmin(string subject, string message)
        {
            // An empty admin address is only logged.
            Notify(Config.AdminEmail, subject, message);
        }
    }
}
