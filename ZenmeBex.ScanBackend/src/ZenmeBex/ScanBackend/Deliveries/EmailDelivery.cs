/*
 * Sends scans by SMTP, or hands them to a second delivery when their total size is over a limit.
 * CanDeliver parses the SMTP settings and picks the recipient: the global Recipient if set,
 * otherwise the user's e-mail credential, whose format it checks. CreateDelivery builds the SMTP
 * client, and DoDelivery then either attaches the files or passes them on. For the fallback, the
 * constructor's DoOnDelivery handler mails a notification using the address and texts that
 * DeliverByZenmeBex stores beforehand. DoReportDelivery sends one message per block, and Reset
 * clears the SMTP state so the next CanDeliver parses again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using Newtonsoft.Json;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class EmailDelivery : BaseDelivery
    {
        /// <summary>
        /// Delivery that receives the blocks when the attachments are too large.
        /// </summary>
        private BaseDelivery ZenmeBexDelivery { get; set; }

        private SmtpClient _smtpClient;
        private SmtpConfiguration _smtpConf;
        private string _sender;
        /// <summary>
        /// Node and config are used only to build the server address for the notification.
        /// </summary>
        private ClusterNode _node;
        private Config _config;
        /// <summary>
        /// Set by DeliverByZenmeBex just before the second delivery runs, and read when its
        /// callback fires.
        /// </summary>
        private string _notifyAddress;
        private ZenmeBexConfiguration _notifyConfig;

        /// <summary>
        /// The handler reads _smtpConf, _notifyAddress and _notifyConfig when it is invoked, so it
        /// uses the values stored by the most recent DeliverByZenmeBex.
        /// </summary>
        public EmailDelivery(ClusterNode node, Config config, BaseDelivery secondDelivery)
        {
            _node = node;
            _config = config;
            ZenmeBexDelivery = secondDelivery;
            // The notification mail is sent from the DoOnDelivery callback, which supplies the
            // code for the download link; each group sets the recipient and texts it uses.
            ZenmeBexDelivery.DoOnDelivery += code => ZenmeBexScanNotify.Notify(_smtpConf.ToMailConfig(), _notifyAddress, _notifyConfig, GetServerBinding(), code);
        }

        public override bool CreateDelivery()
        {
            var result = false;
            // _smtpConf is null if CanDeliver has not parsed a connection string since the last
            // Reset.
            if (_smtpConf != null && _smtpConf.IsOk())
            {
                _smtpClient = _smtpConf.ToSmtpClient();
                // Without an explicit Sender, the login name is used as the From address.
                _sender = _smtpConf.Sender ?? _smtpConf.Login;
                result = true;
            }
            if (!result)
            {
                Log.Warn("E-mail configuration is wrong.");
            }

            return result;
        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            // LimitAttachment is compared in MiB; zero or less turns the check off. For example,
            // three 4 MiB scans total 12, which exceeds a limit of 10 and goes to the second
            // delivery. Metadata files are not counted.
            if (_smtpConf.LimitAttachment > 0 && FileSize(blocks) > _smtpConf.LimitAttachment)
            {
                DeliverByZenmeBex(blocks);
                return;
            }
            DeliverByEmail(blocks);
        }

        private static decimal FileSize(IEnumerable<ScanBlock> blocks)
        {
            // Dividing by 1048576 (1024 × 1024) turns bytes into MiB; decimal keeps fractions, so
            // 1572864 bytes gives 1.5.
            return (decimal) blocks.Select(block => new FileInfo(block.FilePath)).Select(fi => fi.Length).Sum()/1048576;
        }

        private void DeliverByZenmeBex(IList<ScanBlock> blocks)
        {
            //Prepare notification
            var address = HasGlobalConfig() ? _smtpConf.Recipient : User.Credentials.First(e => e.Type == CredentialType.Email).Value;
            // The default subject and body apply when LimitSubject or LimitBody is null.
            var odConfig = new ZenmeBexConfiguration
            {
                Email = true,
                Subject = _smtpConf.LimitSubject ?? "ZenmeBex Scan: too big attachment(s)",
                Body = _smtpConf.LimitBody ?? "Scanned documents were too big and were stored in ZenmeBex. You can download them here: [link]"
            };
            // These must be set before the second delivery runs, because its DoOnDelivery callback
            // reads them.
            _notifyAddress = address;
            _notifyConfig = odConfig;

            // If the second delivery refuses, nothing is delivered and nothing is logged here.
            if (ZenmeBexDelivery.CanDeliver())
            {
                ZenmeBexDelivery.DoDelivery(blocks);
            }
        }

        private string GetServerBinding()
        {
            // The node IP, passed through StringUtils.ReplaceIp with LocalDns when LocalDns is
            // configured, is handed to the notification.
            var serverBinding = _node.Ip;
            if (!String.IsNullOrEmpty(_config.Cluster.LocalDns))
            {
                serverBinding = StringUtils.ReplaceIp(serverBinding, _config.Cluster.LocalDns);
            }
            return serverBinding;
        }

        private void DeliverByEmail(IEnumerable<ScanBlock> blocks)
        {
            using (var msg = new MailMessage())
            {
                var toMail = HasGlobalConfig() ? _smtpConf.Recipient : User.Credentials.First(e => e.Type == CredentialType.Email).Value;
                msg.From = new MailAddress(_sender);
                msg.To.Add(toMail);
                msg.Subject = _smtpConf.Subject ?? "Scan from ZenmeBex";
                msg.Body = _smtpConf.Body;
                foreach (var block in blocks)
                {
                    // Each file is copied beside its source under block.Filename so the attachment
                    // carries that name; an existing copy is overwritten.
                    var directory = Path.GetDirectoryName(block.FilePath);
                    var dest = Path.Combine(directory, block.Filename);
                    File.Copy(block.FilePath, dest, true);
                    msg.Attachments.Add(new Attachment(dest));
                    if (block.MetadataPath != null)
                    {
                        var mDest = Path.Combine(directory, block.MetadataFilename);
                        File.Copy(block.MetadataPath, mDest, true);
                        msg.Attachments.Add(new Attachment(mDest));
                    }
                }
                // All blocks go in one message; disposing the message afterwards releases the
                // attachment file handles.
                _smtpClient.Send(msg);
            }
        }

        public override void DoReportDelivery(IList<ScanBlock> blocks)
        {
            // Reports produce one message per block, unlike DoDelivery.
            foreach (var block in blocks)
            {
                using (var msg = new MailMessage())
                {
                    var toMail = HasGlobalConfig()
                        ? _smtpConf.Recipient
                        : User.Credentials.First(e => e.Type == CredentialType.Email).Value;
                    msg.From = new MailAddress(_sender);
                    msg.To.Add(toMail);
                    msg.Subject = _smtpConf.Subject ?? "Scan Report from ZenmeBex";
                    var ext = Path.GetExtension(block.FilePath);
                    // XML or JSON reports are attached under the configured body; any other report
                    // file's text becomes the body itself.
                    if (ext == ".xml" || ext == ".json")
                    {
                        msg.Attachments.Add(new Attachment(block.FilePath));
                        msg.Body = _smtpConf.Body;
                    }
                    else
                    {
                        msg.Body = File.ReadAllText(block.FilePath);
                    }
                    // A body starting with "<html" is sent as HTML, so report files can carry
                    // markup.
                    if (msg.Body.StartsWith("<html"))
                    {
                        msg.IsBodyHtml = true;
                    }

                    _smtpClient.Send(msg);
                }
            }
        }

        public override bool CanDeliver()
        {
            // An empty connection string leaves _smtpConf as it is, and the recipient then comes
            // from the user's credential.
            if (!String.IsNullOrEmpty(ConnectionString))
            {
                _smtpConf = JsonConvert.DeserializeObject<SmtpConfiguration>(ConnectionString);
            }

            //Check, if c_mail is set
            var result = HasGlobalConfig() || User.Credentials.FirstOrDefault(e => e.Type == CredentialType.Email) != null;
            if (!result)
            {
                Log.Warn("Global e-mail is empty and user hasn't any e-mail.");
            }
            else
            {
                var to = HasGlobalConfig()
                        ? _smtpConf.Recipient
                        : User.Credentials.First(e => e.Type == CredentialType.Email).Value;

                try
                {
                    // Constructed only to check the address; MailAddress throws FormatException on
                    // a malformed one.
                    new MailAddress(to);
                }
                catch (FormatException)
                {
                    Log.Warn("E-mail '{0}' is in wrong format!", to);
                    result = false;
                }
            }

            return result;
        }

        public override void FinishDelivery()
        {
            // CreateDelivery must have succeeded first, or _smtpClient is null here.
            _smtpClient.Dispose();
        }

        public override void Reset(string configuration)
        {
            base.Reset(configuration);
            _smtpClient = null;
            _sender = null;
            // Clearing these forces the next CanDeliver and CreateDelivery to rebuild everything
            // from the new configuration.
            _smtpConf = null;
        }

        private bool HasGlobalConfig()
        {
            // Global settings win only when they name a recipient; otherwise the user's e-mail
            // credential is used.
            return _smtpConf != null && !string.IsNullOrEmpty(_smtpConf.Recipient);
        }
    }
}
