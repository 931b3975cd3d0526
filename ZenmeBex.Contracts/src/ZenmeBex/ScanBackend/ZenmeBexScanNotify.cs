/*
 * Emails a user a download link for a finished scan. The first overload reads the settings from
 * JSON text, the second finds the user's email credential, and the third builds the message and
 * sends it through NotifyHelper.
 */
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using System.Linq;

namespace ZenmeBex.ScanBackend
{
    public class ZenmeBexScanNotify
    {
        public static void Notify(MailConfig config, User user, string connectionString, string binding, string code)
        {
            // An empty or null string uses the default settings instead of being parsed.
            ZenmeBexConfiguration conf = string.IsNullOrEmpty(connectionString) ? new ZenmeBexConfiguration() : JsonConvert.DeserializeObject<ZenmeBexConfiguration>(connectionString);
            Notify(config, user, conf, binding, code);
        }

        public static void Notify(MailConfig config, User user, ZenmeBexConfiguration conf, string binding, string code)
        {
            // Nothing is sent when email is turned off or the user has no email credential.
            if (conf.Email)
            {
                Credential emailCred = user.Credentials.FirstOrDefault(e => e.Type == CredentialType.Email);
                if (emailCred != null)
                {
                    Notify(config, emailCred.Value, conf, binding, code);
                }
            }
        }

        public static void Notify(MailConfig config, string email, ZenmeBexConfiguration conf, string binding, string code)
        {
            string link = string.Format("{0}/download/{1}", binding, code);
            string body = conf.Body ?? "Your scan is available here:";
            // A [link] placeholder is replaced in place; otherwise the link, binding +
            // "/download/" + code, is appended after a blank line.
            if (body.Contains(("[link]")))
            {
                body = body.Replace("[link]", link);
            }
            else
            {
                body += string.Format("\n\n{0}", link);
            }
            NotifyHelper helper = new NotifyHelper(config);
            helper.Notify(email, conf.Subject ?? "ZenmeBex Scan", body, null, false);
        }
    }
}
