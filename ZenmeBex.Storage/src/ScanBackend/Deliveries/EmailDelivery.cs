/*
 * Sends scan files as e-mail attachments over SMTP, with the SMTP settings read as JSON from
 * ConnectionString. CanDeliver must run first because it parses those settings, and CreateDelivery
 * then builds the client and sender from them. When the files exceed the configured megabyte
 * limit, DoDelivery hands them to the wrapped ZenmeBexDelivery instead, whose callback mails a
 * notification. Report delivery sends one message per block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.ScanBackend.Deliveries
{
    /// <summary>
    /// Sends scans by SMTP, or stores them in ZenmeBex and mails a notification when the
    /// attachments exceed the configured size limit.
    /// </summary>
    public class EmailDelivery : BaseDelivery
    {
        private SmtpClient _smtpClient;
        private SmtpConfiguration _smtpConf;
        private string _sender;
        private ClusterNode _node;
        private Config _config;
        /// <summary>
        /// Set by DeliverByZenmeBex and read later by the notification callback; they keep the
        /// values of the last oversized delivery.
        /// </summary>
        private string _notifyAddress;
        private ZenmeBexConfiguration _notifyConfig;

        private BaseDelivery ZenmeBexDelivery { get; set; }

        public EmailDelivery(ClusterNode node, Config config, BaseDelivery secondDelivery)
        {
            _node = node;
            _config = config;
            ZenmeBexDelivery = secondDelivery;
            // The notification with the storage code fires once the files are copied; each group
            // sets the recipient and texts it uses.
            ZenmeBexDelivery.DoOnDelivery += (code) =>
            {
                ZenmeBexScanNotify.Notify(_smtpConf.ToMailConfig(), _notifyAddress, _notifyConfig, GetServerBinding(), code);
            };
        }

        public override bool CreateDelivery()
        {
            var result = false;
            // _smtpConf is only filled by CanDeliver, so without a prior CanDeliver call this
            // returns false and logs the warning.
            if (_smtpConf != null && _smtpConf.IsOk())
            {
                _smtpClient = _smtpConf.ToSmtpClient();
                _sender = _smtpConf.Sender ?? _smtpConf.Login;
                result = true;
            }

            if (!result) Log.Warn("E-mail configuration is wrong.");
            return result;
        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            // A limit of zero or less turns the size check off. Example: a limit of 10 with files
            // of 8 MiB and 4.5 MiB gives 12.5, which exceeds 10, so the scans go to ZenmeBex.
            if (_smtpConf.LimitAttachment > decimal.Zero &&
                FileSize(blocks) > _smtpConf.LimitAttachment)
            {
                DeliverByZenmeBex(blocks);
            }
            else
            {
                DeliverByEmail(blocks);
            }
        }

        private static decimal FileSize(IEnumerable<ScanBlock> blocks)
        {
            // The cast makes the division decimal, so sizes are fractional megabytes: 3,670,016
            // bytes give 3.5 rather than 3.
            return (decimal) blocks
                               .Select(block => new FileInfo(block.FilePath))
                               .Select(fi => fi.Length)
                               .Sum() / (1024*1024);
        }

        private void DeliverByZenmeBex(IList<ScanBlock> blocks)
        {
            // A configured global recipient takes precedence over the user's own e-mail
            // credential; First throws if the user has none, which CanDeliver checks for.
            var address = HasGlobalConfig()
                ? _smtpConf.Recipient
                : User.Credentials.First(e => e.Type == CredentialType.Email).Value;

            var odConfig = new ZenmeBexConfiguration
            {
                Email = true,
                Subject = _smtpConf.LimitSubject ?? $"ZenmeBex Scan: too big attachment(s)",
                Body = _smtpConf.LimitBody ?? $"Scanned documents were too big and were stored in ZenmeBex. You can download them here: [link]"
            };
            // These must be stored before DoDelivery below, because the callback registered in the
            // constructor reads them when ZenmeBexDelivery raises DoOnDelivery.
            _notifyAddress = address;
            _notifyConfig = odConfig;

            // CanDeliver on the ZenmeBex delivery creates the storage directory and its repository
            // record; if it returns false, the scans are neither stored nor mailed and no
            // notification is sent.
            if (ZenmeBexDelivery.CanDeliver())
            {
                ZenmeBexDelivery.DoDelivery(blocks);
            }
        }

        private string GetServerBinding()
        {
            // When LocalDns is set, the node IP is passed through ReplaceIp with it before going
            // into the notification.
            var result = _node.Ip;
            if (!string.IsNullOrEmpty(_config.Cluster.LocalDns))
            {
                result = result.ReplaceIp(_config.Cluster.LocalDns);
            }

            return result;
        }

        private void DeliverByEmail(IEnumerable<ScanBlock> blocks)
        {
            using (var mail = new MailMessage())
            {
                var adr = HasGlobalConfig()
                    ? _smtpConf.Recipient
                    : User.Credentials.First(e => e.Type == CredentialType.Email).Value;
                mail.From = new MailAddress(_sender);
                mail.To.Add(adr);
                mail.Subject = _smtpConf.Subject ?? "Scan from ZenmeBex";
                mail.Body = _smtpConf.Body;
                foreach (var block in blocks)
                {
                    // Each file is copied beside its source under its display Filename,
                    // overwriting any earlier copy, so the attachment carries that name rather
                    // than the stored file name.
                    var fi = Path.GetDirectoryName(block.FilePath);

                    var src = Path.Combine(fi, block.Filename);
                    File.Copy(block.FilePath, src, true);
                    mail.Attachments.Add(new Attachment(src));

                    if (block.MetadataPath != null)
                    {
                        var metadata = Path.Combine(fi, block.MetadataFilename);
                        File.Copy(block.MetadataPath, metadata, true);
                        mail.Attachments.Add(new Attachment(metadata));
                    }
                }
                _smtpClient.Send(mail);
            }
        }

        public override void DoReportDelivery(IList<ScanBlock> blocks)
        {
            // Each block becomes a separate message: XML and JSON reports are attached with the
            // configured body, and any other file is read and sent as the body text itself.
            foreach (var block in blocks)
            {
                using (var mail = new MailMessage())
                {
                    var adr = HasGlobalConfig()
                        ? _smtpConf.Recipient
                        : User.Credentials.First(e => e.Type == CredentialType.Email).Value;
                    mail.From = new MailAddress(_sender);
                    mail.To.Add(adr);
                    mail.Subject = _smtpConf.Subject ?? "Scan Report from ZenmeBex";
                    var extension = Path.GetExtension(block.FilePath);
                    if (extension == ".xml" || extension == ".json")
                    {
                        mail.Attachments.Add(new Attachment(block.FilePath));
                        mail.Body = _smtpConf.Body;
                    }
                    else
                    {
                        mail.Body = File.ReadAllText(block.FilePath);
                    }

                    // The check is case-sensitive and needs the body to start exactly with
                    // "<html"; a leading space or a doctype keeps it plain text.
                    if (mail.Body.StartsWith("<html"))
                    {
                        mail.IsBodyHtml = true;
                    }

                    _smtpClient.Send(mail);
                }
            }
        }

        public override bool CanDeliver()
        {
            if (!string.IsNullOrEmpty(ConnectionString))
            {
                _smtpConf = JsonConvert.DeserializeObject<SmtpConfiguration>(ConnectionString);
            }

            var result = HasGlobalConfig() || (User.Credentials.FirstOrDefault(e => e.Type == CredentialType.Email) != null);
            if (!result)
            {
                Log.Warn("Global e-mail is empty and user hasn't any e-mail.");
            }
            else
            {
                // Every comma-separated address is parsed by MailAddress; one malformed address
                // makes the whole check fail, but the loop still logs each bad entry.
                foreach (var mail in (HasGlobalConfig()
                    ? _smtpConf.Recipient
                    : User.Credentials.First(e => e.Type == CredentialType.Email).Value).Split(','))
                {
                    try
                    {
                        new MailAddress(mail);
                    }
                    catch (FormatException)
                    {
                        Log.Warn("E-mail '{0}' is in wrong format!", mail);
                        result = false;
                    }
                }
            }
            return result;
        }

        public override void FinishDelivery()
        {
            _smtpClient.Dispose();
        }

        public override void Reset(string configuration)
        {
            // Clearing the client, sender and settings forces the next CanDeliver and
            // CreateDelivery to rebuild them from the new configuration; the notification fields
            // are left as they are.
            base.Reset(configuration);
            _smtpClient = null;
            _sender = null;
            _smtpConf = null;
        }

        private bool HasGlobalConfig()
        {
            return (_smtpConf != null) && (!string.IsNullOrEmpty(_smtpConf.Recipient));
        }
    }
}
