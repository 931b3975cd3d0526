// Stand-in for Aspose.Email: the IMAP client, handed on to MailKit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using MailKit;

namespace Aspose.Email.Imap
{
    /// <summary>
    /// This stub gives only the message count, while the Aspose.Email ImapFolderInfo also gives the
    /// folder's name and more.
    /// </summary>
    public class ImapFolderInfo
    {
        public int TotalMessageCount { get; internal set; }
    }

    /// <summary>
    /// This stub carries only the unique id, while the Aspose.Email ImapMessageInfo also gives the
    /// subject, sender, size and more.
    /// </summary>
    public class ImapMessageInfo
    {
        public string UniqueId { get; internal set; }
    }

    /// <summary>
    /// Connects and logs in on its first call; deleted messages are expunged when it disconnects.
    /// </summary>
    public class ImapClient : IDisposable
    {
        private readonly MailKit.Net.Imap.ImapClient _client = new MailKit.Net.Imap.ImapClient();
        private readonly string _host;
        private readonly int _port;
        private readonly string _username;
        private readonly string _password;
        private IMailFolder _folder;

        public ImapClient(string host, int port, string username, string password)
        {
            _host = host;
            _port = port;
            _username = username;
            _password = password;
        }

        public SecurityOptions SecurityOptions { get; set; }

        public ImapFolderInfo CurrentFolder { get; private set; }

        public void SelectFolder(string folderName)
        {
            if (!_client.IsConnected)
            {
                _client.Connect(_host, _port, SecurityOptions.ToMailKit());
                _client.Authenticate(_username, _password);
            }
            _folder = string.Equals(folderName, "inbox", StringComparison.OrdinalIgnoreCase) ? _client.Inbox : _client.GetFolder(folderName);
            _folder.Open(FolderAccess.ReadWrite);
            CurrentFolder = new ImapFolderInfo { TotalMessageCount = _folder.Count };
        }

        public IList<ImapMessageInfo> ListMessages()
        {
            return _folder.Fetch(0, -1, MessageSummaryItems.UniqueId)
                .Select(e => new ImapMessageInfo { UniqueId = e.UniqueId.Id.ToString() })
                .ToList();
        }

        public void SaveMessage(string uniqueId, string fileName)
        {
            using (var message = _folder.GetMessage(new UniqueId(uint.Parse(uniqueId))))
            {
                message.WriteTo(fileName);
            }
        }

        public void DeleteMessage(string uniqueId)
        {
            _folder.AddFlags(new UniqueId(uint.Parse(uniqueId)), MessageFlags.Deleted, true);
        }

        public void Disconnect()
        {
            if (_client.IsConnected)
            {
                if (_folder != null && _folder.IsOpen)
                {
                    _folder.Close(true);
                }
                _client.Disconnect(true);
            }
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
