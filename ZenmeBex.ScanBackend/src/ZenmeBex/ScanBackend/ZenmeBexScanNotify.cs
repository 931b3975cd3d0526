namespace ZenmeBex.ScanBackend
{
    using System;
    using System.Linq;

    using Newtonsoft.Json;

    using ZenmeBex.Contracts.Configuration;
    using ZenmeBex.Contracts.Entities;
    using ZenmeBex.Contracts.Utils;

    /// <summary>
    /// Class for ZenmeBexDelivery notifications.
    /// </summary>
    internal class ZenmeBexScanNotify
    {
        /// <summary>
        /// Notifies the user.
        /// </summary>
        /// <param name="config">The mail config.</param>
        /// <param name="user">The user.</param>
        /// <param name="connectionString">The connection string to deserialize.</param>
        /// <param name="binding">The Binding.</param>
        /// <param name="code">The download/print code.</param>
        public static void Notify(MailConfig config, User user, string connectionString, string binding, string code)
        {
            // A null or empty connection string yields default settings. Otherwise the string is
            // JSON for ZenmeBexConfiguration, and malformed JSON throws from here.
            ZenmeBexConfiguration conf = string.IsNullOrEmpty(connectionString) ? new ZenmeBexConfiguration() : JsonConvert.DeserializeObject<ZenmeBexConfiguration>(connectionString);
            Notify(config, user, conf, binding, code);
        }

        /// <summary>
        /// Notifies the user.
        /// </summary>
        /// <param name="config">The mail config.</param>
        /// <param name="user">The user.</param>
        /// <param name="conf">The ZenmeBex configuration object.</param>
        /// <param name="binding">The binding.</param>
        /// <param name="code">The download/print code.</param>
        public static void Notify(MailConfig config, User user, ZenmeBexConfiguration conf, string binding, string code)
        {
            // Nothing is sent unless the configuration enables e-mail.
            if (conf.Email)
            {
                // Only the user's first e-mail credential is used. A user with none receives no
                // notification and no error is raised.
                var cred = user.Credentials.FirstOrDefault(e => e.Type == CredentialType.Email);

                if (cred != null)
                {
                    Notify(config, cred.Value, conf, binding, code);
                }
            }
        }

        /// <summary>
        /// Notifies the user.
        /// </summary>
        /// <param name="config">The mail config.</param>
        /// <param name="email">The email of the user.</param>
        /// <param name="conf">The ZenmeBex configuration object.</param>
        /// <param name="binding">The binding.</param>
        /// <param name="code">The download/print code.</param>
        public static void Notify(MailConfig config, string email, ZenmeBexConfiguration conf, string binding, string code)
        {
            string apiLink = string.Format("{0}/download/{1}", binding, code);

            string body = conf.Body ?? "Your scan is available here:";
            // A "[link]" placeholder in the body is replaced wherever it occurs; without one, the
            // link is appended after a blank line.
            if (body.Contains("[link]"))
            {
                body = body.Replace("[link]", apiLink);
            }
            else
            {
                body += string.Format("\n\n{0}", apiLink);
            }

            NotifyHelper n = new NotifyHelper(config);
            // A missing subject falls back to "ZenmeBex Scan", just as a missing body falls back
            // to the default text.
            n.Notify(email, conf.Subject ?? "ZenmeBex Scan", body, null);
        }
    }
}
