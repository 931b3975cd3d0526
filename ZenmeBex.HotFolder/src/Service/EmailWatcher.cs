/*
 * Reads mailbox settings from the data provider and keeps one InboxHolder per configured mailbox,
 * giving each holder ProcessMessage as its callback. The constructor applies the mail library
 * license, builds the holders once, and then repeats ReloadInboxes every five minutes. Each reload
 * disposes holders whose Id has disappeared, swaps fresh settings into the others and adds new
 * ones. ProcessMessage loads a saved .eml file and routes it by FlowId: zero spools the body and
 * attachments for printing, any other value stores the attachments with a JSON job file passed to
 * InitScan. The input file is deleted afterwards in every case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Aspose.Email;
using Aspose.Email.Mail;
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.KonicaMinolta.DataLoader;
using Timer = System.Timers.Timer;

namespace ZenmeBex.Service
{
    internal class EmailWatcher
    {
        // ReSharper disable once InconsistentNaming
        private const string LicenseData =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<License>
  <Data>
    <LicensedTo>ZenmeBex</LicensedTo>
    <EmailTo>licensee@company.example</EmailTo>
    <LicenseType>Developer OEM</LicenseType>
    <LicenseNote>Limited to 1 developer, unlimited physical locations</LicenseNote>
    <OrderID>ORDER_ID_PLACEHOLDER</OrderID>
    <UserID>USER_ID_PLACEHOLDER</UserID>
    <OEM>This is a redistributable license</OEM>
    <Products>
      <Product>Aspose.Total for .NET</Product>
    </Products>
    <EditionType>Enterprise</EditionType>
    <SerialNumber>SERIAL_NUMBER_PLACEHOLDER</SerialNumber>
    <SubscriptionExpiry>20151120</SubscriptionExpiry>
    <LicenseVersion>3.0</LicenseVersion>
    <LicenseInstructions>http://www.aspose.com/corporate/purchase/license-instructions.aspx</LicenseInstructions>
  </Data>
  <Signature>SIGNATURE_PLACEHOLDER</Signature>
</License>";

        // ReSharper disable InconsistentNaming
        private readonly IList<MailboxConfiguration> _emptyList = new List<MailboxConfiguration>();
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly Timer _timer = new Timer();
        /// <summary>
        /// Holders keyed by MailboxConfiguration.Id; ReloadInboxes is the only method here that
        /// adds or removes entries.
        /// </summary>
        private readonly IDictionary<long, InboxHolder> _inboxes = new Dictionary<long, InboxHolder>();
        private readonly License _license = new License();
        private readonly IDataProvider _provider;
        // ReSharper restore InconsistentNaming

        private static System.IO.Stream License { get { return new System.IO.MemoryStream(Encoding.ASCII.GetBytes(LicenseData)); } }

        public EmailWatcher(IDataProvider provider)
        {
            // The license is applied before ReloadInboxes builds any holder, so no mail is loaded
            // before the library is licensed.
            _license.SetLicense(License);

            _log.Info("Starting Mobile print service...");
            _provider = provider;
            // The first load runs synchronously with null arguments, which the handler ignores, so
            // holders exist before the timer's first tick.
            ReloadInboxes(null, null);

            // 5 minutes = 300000 ms between reloads; System.Timers.Timer raises Elapsed on a
            // thread-pool thread, not on the constructor's thread.
            _timer.Interval = TimeSpan.FromMinutes(5).TotalMilliseconds;
            _timer.Elapsed += ReloadInboxes;
            _timer.Start();
            _timer.Enabled = true;
        }
             
        private void ReloadInboxes(object sender, System.Timers.ElapsedEventArgs e)
        {
            // A null result counts as no mailboxes, so every existing holder is then disposed and
            // removed.
            var configuration = _provider.LoadMailboxes() ?? _emptyList;

            // ToList snapshots the stale keys first, because removing from _inboxes while
            // enumerating its key collection directly would throw.
            foreach (var key in _inboxes.Keys.Except(configuration.Select(f => f.Id)).ToList())
            {
                _inboxes[key].Dispose();
                _inboxes.Remove(key);
                _log.Info("Removing Mobile print conf {0} from watcher..", key);
            }


            // After the removal loop every remaining key has a matching entry in configuration, so
            // First cannot fail here; with duplicate Ids it takes the first one.
            foreach (var inbox in _inboxes)
            {
                var old = inbox.Value.Configuration;
                inbox.Value.Configuration = configuration.First(x => x.Id == inbox.Key);
                // New settings are always swapped in, but Enable is called only when they differ
                // from the old ones by Equals.
                if (!old.Equals(inbox.Value.Configuration))
                {
                    inbox.Value.Enable();
                }
            }

            // add is a deferred query that is re-evaluated against _inboxes.Keys on each Contains
            // call below, so once an Id has been added, a later duplicate entry with the same Id
            // is skipped.
            var add = configuration.Select(f => f.Id).Except(_inboxes.Keys);
            foreach (var mailboxconfiguration in configuration.Where(f => add.Contains(f.Id)))
            {
                // Every message the holder reports comes back through ProcessMessage with that
                // mailbox's configuration.
                _inboxes[mailboxconfiguration.Id] = new InboxHolder(mailboxconfiguration, ProcessMessage);
                _log.Info("Adding Mobile print conf {0} to watcher..", mailboxconfiguration.Id);
            }

        }

        /// <summary>
        /// Any exception from loading or routing is logged and swallowed, so the caller returns
        /// normally either way.
        /// </summary>
        private void ProcessMessage(string filename, MailboxConfiguration configuration)
        {
            try
            {
                var loadOptions = new MailMessageLoadOptions(MessageFormat.Eml);
                using (var message = MailMessage.Load(filename, loadOptions))
                {
                    if (message.PreferredTextEncoding == null)
                    {
                        // Messages without a declared text encoding fall back to Encoding.Default.
                        message.PreferredTextEncoding = Encoding.Default;
                    }

                    // FlowId 0 selects mobile printing; any other value is treated as a flow Id
                    // and written into the OCR job file.
                    if (configuration.FlowId == 0)
                    {
                        ProcessMobilePrint(message, filename, configuration);
                    }
                    else
                    {
                        ProcessMobileOcr(message, configuration);
                    }
                }
            }
            catch (Exception e)
            {
                _log.Error("Error during email processing {0}", e);
            }
            finally
            {
                // Runs after success and failure alike, so each handed-in .eml file is removed
                // once it has been handled.
                System.IO.File.Delete(filename);
            }
        }


        private void ProcessMobilePrint(MailMessage message, string filename, MailboxConfiguration configuration)
        {
            // Prefix used in every spool description, for example "MP: <message date> ".
            var msgInfo = $"MP: {message.Date} ";

            // The login is resolved in up to three steps: the subject as a login name, then the
            // sender address as an email credential, then a new guest user if the mailbox allows
            // guests.
            var login = UserExists(CredentialType.Login, message.Subject)?.Login();
            if (login == null)
            {
                // if not user, email is used as login if user exists
                login = UserExists(CredentialType.Email, message.From.Address)?.Login();
            }
            else
            {
                // The sender address is added to the prefix only when the subject matched a login,
                // giving "MP: <date> sender@host ".
                msgInfo = $"{msgInfo}{message.From.Address} ";
            }

            if (login == null && configuration.AllowGuests)
            {
                // The mailbox configuration's Id is passed to the provider's CreateUser together
                // with the parsed name.
                login = CreateUser(message.From, configuration.Id);
            }


            if (login != null)
            {
                // The message itself is saved as MHTML into a random file under the application's
                // data folder and spooled first, described as the prefix plus " Email " and the
                // subject.
                var filePath = FileUtils.CreateRandomFile(
                    System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), "eml");

                message.Save(filePath, MailMessageSaveType.MHtmlFormat);
                _provider.Spool(filePath, login, $"{msgInfo} Email {message.Subject}");
                // Each attachment is spooled separately under the same login; a bad attachment
                // name makes AttachmentPath throw, which ends the loop after the body and earlier
                // attachments were already spooled.
                foreach (var attachment in message.Attachments)
                {
                    filePath = AttachmentPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), attachment.Name);
                    attachment.Save(filePath);
                    _provider.Spool(filePath, login, msgInfo + attachment.Name);
                }
            }
            else
            {
                // No login was found and guests are not allowed, so nothing is spooled.
                _log.Warn("Unknown email from {0} with subject {1}", message.From.Address, message.Subject);
            }
        }

        private void ProcessMobileOcr(MailMessage message, MailboxConfiguration configuration)
        {
            // Only the sender address is checked here; there is no subject lookup and no guest
            // creation.
            var user = UserExists(CredentialType.Email, message.From.Address);

            if (user != null)
            {
                // A fresh random directory under data holds all attachments plus the JSON job file
                // for this message.
                var dir = FileUtils.CreateRandomDirectory(
                    System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), 6);
                foreach (var attachment in message.Attachments)
                {
                    var filename = AttachmentPath(dir.FullName, attachment.Name);
                    attachment.Save(filename);
                }
                // Serialized as a JSON object; for example FlowId 3 and user Id 42 give
                // {"flowID":3,"userID":42}.
                var settings = new Dictionary<string, long>();
                settings.Add("flowID", configuration.FlowId);
                settings.Add("userID", user.Id);
                
                var jsonFilePath = FileUtils.CreateRandomFile(dir.FullName, "json");
                var serializedsettings = Newtonsoft.Json.JsonConvert.SerializeObject(settings);
                System.IO.File.WriteAllText(jsonFilePath, serializedsettings);
                // Only the JSON path is passed on; the attachments sit beside it in the same
                // directory.
                _provider.InitScan(jsonFilePath);
            }
            else
            {
                _log.Warn("Unknown email from {0} with subject {1}", message.From.Address, message.Subject);
            }

        }

        private static string AttachmentPath(string directory, string name)
        {
            // GetFileName drops any folder part, so "..\x.pdf" or "a/b/x.pdf" becomes "x.pdf".
            var fileName = System.IO.Path.GetFileName(name);
            // The trailing separator makes the prefix test exact, so a sibling folder such as
            // "data2" cannot pass as being inside "data".
            var baseDir = System.IO.Path.GetFullPath(directory).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                          + System.IO.Path.DirectorySeparatorChar;
            var fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, fileName));
            // A name of ".." survives GetFileName but resolves to the parent folder and fails the
            // prefix test; a name ending in a separator gives an empty file name and is rejected
            // too.
            if (string.IsNullOrEmpty(fileName) || !fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException($"Invalid attachment name: {name}");
            }
            return fullPath;
        }

        private string CreateUser(MailAddress from, long id)
        {
            var email = from.Address;
            var name = from.DisplayName;
            var surname = string.Empty;

            // Without a display name the address is split at '@': "user@host" gives name "user"
            // and surname "host".
            if (string.IsNullOrEmpty(name))
            {
                var index = email.IndexOf('@');
                name = email.Substring(0, index);
                surname = email.Substring(index + 1);
            }
            else
            {
                // The display name is split at its first space only when that space is not the
                // first character: "First Middle Last" gives name "First" and surname "Middle
                // Last", and a single word keeps an empty surname.
                var index = name.IndexOf(' ');
                if (index > 0)
                {
                    surname = name.Substring(index + 1);
                    name = name.Substring(0, index);
                }
            }

            return _provider.CreateUser(id, name, surname, email).Login();
        }

        private User UserExists(CredentialType type, string value)
        {
            _log.Info("User {0} checking: {1}", type, value);
            // The enum name becomes the only key, e.g. CredentialType.Email gives {"Email":
            // address}; a null result means no matching user.
            return _provider.Authenticate(new Dictionary<string, string> { { type.ToString(), value } });
        }

        public void Stop()
        {
            _log.Info("Stopping Mobile print service...");
            // Only further reloads stop; holders already in _inboxes are not disposed here.
            _timer.Stop();
        }
    }
}
