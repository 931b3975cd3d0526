using Aspose.Email.Pop3;
using NLog;
using System;
using System.IO;

// ReSharper disable once CheckNamespace
namespace ZenmeBex.Service.MailboxChecker
{
    using Contracts.Configuration;

    /// <summary>
    ///To check mailbox using pop3
    /// </summary>
    internal class Pop3Checker : IChecker
    {
        /// <summary>
        /// The POP3 client
        /// </summary>
        private readonly Pop3Client _client;
        /// <summary>
        /// The log
        /// </summary>
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The configuration
        /// </summary>
        private MailboxConfiguration _config;

        /// <summary>
        /// Initializes a new instance of the <see cref="Pop3Checker" /> class.
        /// </summary>
        /// <param name="config">The configuration.</param>
        public Pop3Checker(MailboxConfiguration config)
        {
            _config = config;
            _client = new Pop3Client(config.Server, config.Port, config.Username, config.Password);
            if (config.UseSsl)
                _client.SecurityOptions = Aspose.Email.SecurityOptions.SSLImplicit;
        }

        public event ProcessMessage Process;
        /// <summary>
        /// Checks this instance.
        /// </summary>
        public void Check()
        {
            // The "HH" format is a 24-hour clock, and a per-check unique suffix keeps checks made in
            // the same second from producing the same file names.
            var now = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N");
            _client.Connect(true);

            var newMessages = _client.GetMessageCount();
            _log.Trace("New messages: {0}", newMessages);

            for (var i = 1; i <= newMessages; i++)
            {
                // The file name joins the check's timestamp and unique suffix with the message number,
                // for example "20240105013000_<suffix>_3.eml"; the "data" folder under the base directory must already
                // exist.
                var filename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", string.Format("{0}_{1}.eml", now, i));
                _client.SaveMessage(i, filename);

                // Throws if no handler is subscribed; a handler exception stops the loop before
                // the delete, so the message stays on the server.
                Process(filename, this._config);

                // Deletes only after saving and processing, so a failure leaves the message to be
                // read again on the next check.
                _client.DeleteMessage(i);
            }
        }

        public void Dispose()
        {
            // Disconnects before disposing the client.
            _client.Disconnect();
            _client.Dispose();
        }
    }
}
