/*
 * Downloads each message in an IMAP mailbox's inbox to a local .eml file, raises Process for it
 * and then deletes it from the server. Connection settings come from the mailbox configuration,
 * with implicit SSL when UseSsl is set.
 */
using System.IO;
using Aspose.Email;
using Aspose.Email.Imap;
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Utils;
using System;

namespace ZenmeBex.Service.MailboxChecker
{
    /// <summary>
    /// Checker for IMAP inboxes.
    /// </summary>
    internal class ImapChecker : IChecker
    {
        // ReSharper disable InconsistentNaming
        private readonly ImapClient _client;
        private readonly MailboxConfiguration _config;
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        // ReSharper restore InconsistentNaming

        public ImapChecker(MailboxConfiguration config)
        {
            _config = config;
            _client = new global::Aspose.Email.Imap.ImapClient(config.Server, config.Port, config.Username, config.Password);
            if (config.UseSsl)
            {
                _client.SecurityOptions = SecurityOptions.SSLImplicit;
            }            
        }

        public void Check()
        {
                // Computed once per Check: the GUID keeps file names from different checks apart,
                // and UniqueId separates the messages within one check, giving
                // <yyyyMMddHHmmss>_<32 hex digits>_<uid>.eml.
                var timestamp = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N");
                _client.SelectFolder("inbox");
                _log.Trace("New messages: {0}", _client.CurrentFolder.TotalMessageCount);
                if (_client.CurrentFolder.TotalMessageCount > 0)
                {
                    foreach (ImapMessageInfo message in _client.ListMessages())
                    {
                        var filename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", $"{timestamp}_{message.UniqueId}.eml");
                        _client.SaveMessage(message.UniqueId, filename);
                        Process(filename, _config);
                        // Deletion happens only after Process returns, so an exception from a
                        // handler leaves this message on the server and ends the loop.
                        _client.DeleteMessage(message.UniqueId);
                    }
                }
        }

        public event ProcessMessage Process;

        public void Dispose()
        {
            _client.Disconnect();
            _client.Dispose();
        }
    }
}
