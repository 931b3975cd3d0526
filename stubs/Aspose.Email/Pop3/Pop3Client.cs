// Stand-in for Aspose.Email: the POP3 client, handed on to MailKit.
using System;
using System.IO;

namespace Aspose.Email.Pop3
{
    /// <summary>
    /// Messages are numbered from 1; deleted messages go when it disconnects.
    /// </summary>
    public class Pop3Client : IDisposable
    {
        private readonly MailKit.Net.Pop3.Pop3Client _client = new MailKit.Net.Pop3.Pop3Client();
        private readonly string _host;
        private readonly int _port;
        private readonly string _username;
        private readonly string _password;

        public Pop3Client(string host, int port, string username, string password)
        {
            _host = host;
            _port = port;
            _username = username;
            _password = password;
        }

        public SecurityOptions SecurityOptions { get; set; }

        public void Connect(bool login)
        {
            _client.Connect(_host, _port, SecurityOptions.ToMailKit());
            if (login)
            {
                _client.Authenticate(_username, _password);
            }
        }

        public int GetMessageCount()
        {
            return _client.GetMessageCount();
        }

        public void SaveMessage(int sequenceNumber, string fileName)
        {
            // MailKit counts messages from 0, so each number given here is lowered by one.
            using (var message = _client.GetStream(sequenceNumber - 1))
            using (var file = File.Create(fileName))
            {
                message.CopyTo(file);
            }
        }

        public void DeleteMessage(int sequenceNumber)
        {
            _client.DeleteMessage(sequenceNumber - 1);
        }

        public void Disconnect()
        {
            if (_client.IsConnected)
            {
                _client.Disconnect(true);
            }
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
