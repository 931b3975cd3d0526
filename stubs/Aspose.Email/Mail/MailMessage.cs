// Stand-in for Aspose.Email: a mail message, read and written with MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using MimeKit;

namespace Aspose.Email.Mail
{
    public enum MessageFormat
    {
        Eml
    }

    public enum MailMessageSaveType
    {
        /// <summary>
        /// The message as one MHTML document: a header block (from, sent, to, subject) above the
        /// body, with the body's inline pictures; the attachments are left out.
        /// </summary>
        MHtmlFormat
    }

    public class MailMessageLoadOptions
    {
        public MessageFormat MessageFormat { get; private set; }

        public MailMessageLoadOptions(MessageFormat format)
        {
            MessageFormat = format;
        }
    }

    public class MailAddress
    {
        public string Address { get; private set; }

        public string DisplayName { get; private set; }

        internal MailAddress(MailboxAddress mailbox)
        {
            Address = mailbox.Address;
            DisplayName = mailbox.Name ?? string.Empty;
        }
    }

    /// <summary>
    /// A file attached to a message: a MIME part, or an attached message.
    /// </summary>
    public class Attachment
    {
        private readonly MimeEntity _entity;

        public string Name { get; private set; }

        internal Attachment(MimeEntity entity)
        {
            _entity = entity;
            var part = entity as MimePart;
            Name = part != null ? part.FileName : ((entity as MessagePart)?.Message?.Subject ?? "message") + ".eml";
        }

        public void Save(string fileName)
        {
            using (var file = File.Create(fileName))
            {
                var part = _entity as MimePart;
                if (part != null)
                {
                    part.Content.DecodeTo(file);
                }
                else
                {
                    ((MessagePart)_entity).Message.WriteTo(file);
                }
            }
        }
    }

    public class MailMessage : IDisposable
    {
        private readonly MimeMessage _message;

        private MailMessage(MimeMessage message)
        {
            _message = message;
        }

        /// <summary>
        /// The options are ignored here and the file is always parsed as MIME, while Aspose.Email
        /// uses them to choose the format, such as MSG.
        /// </summary>
        public static MailMessage Load(string fileName, MailMessageLoadOptions options)
        {
            return new MailMessage(MimeMessage.Load(fileName));
        }

        /// <summary>
        /// MimeKit decodes the text with the charsets the message names; the encoding set here is
        /// kept and not used.
        /// </summary>
        public Encoding PreferredTextEncoding { get; set; }

        public DateTime Date
        {
            get { return _message.Date.LocalDateTime; }
        }

        public string Subject
        {
            get { return _message.Subject; }
        }

        public MailAddress From
        {
            get
            {
                var from = _message.From.Mailboxes.FirstOrDefault();
                return from != null ? new MailAddress(from) : null;
            }
        }

        /// <summary>
        /// Each read builds a new list, so adding or removing items does not change the message,
        /// unlike Aspose.Email, whose collection belongs to the message.
        /// </summary>
        public IList<Attachment> Attachments
        {
            get { return _message.Attachments.Select(e => new Attachment(e)).ToList(); }
        }

        public void Save(string fileName, MailMessageSaveType saveType)
        {
            var header = new StringBuilder("<div>")
                .AppendFormat("<b>From:</b> {0}<br/>", WebUtility.HtmlEncode(_message.From.ToString()))
                .AppendFormat("<b>Sent:</b> {0}<br/>", WebUtility.HtmlEncode(Date.ToString()))
                .AppendFormat("<b>To:</b> {0}<br/>", WebUtility.HtmlEncode(_message.To.ToString()))
                .AppendFormat("<b>Subject:</b> {0}", WebUtility.HtmlEncode(Subject ?? string.Empty))
                .Append("</div><hr/>");
            var body = _message.HtmlBody ?? "<pre>" + WebUtility.HtmlEncode(_message.TextBody ?? string.Empty) + "</pre>";

            var related = new Multipart("related") { new TextPart("html") { Text = header + body } };
            foreach (var part in _message.BodyParts.OfType<MimePart>().Where(p => !p.IsAttachment && !string.IsNullOrEmpty(p.ContentId)))
            {
                related.Add(part);
            }

            var mhtml = new MimeMessage { Subject = Subject, Date = _message.Date, Body = related };
            mhtml.From.AddRange(_message.From);
            mhtml.To.AddRange(_message.To);
            mhtml.WriteTo(fileName);
        }

        public void Dispose()
        {
            _message.Dispose();
        }
    }
}
