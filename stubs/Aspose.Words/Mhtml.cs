// Stand-in for Aspose.Words: reads a MIME message (MHTML, e-mail) with MimeKit into one HTML page.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using MimeKit;

namespace Aspose.Words
{
    internal static class Mhtml
    {
        /// <summary>
        /// The HTML body, or else the text body, as UTF-8 HTML; parts that the body names by "cid:" are
        /// put into it as data URIs.
        /// </summary>
        public static byte[] ToHtml(Stream stream)
        {
            var message = MimeMessage.Load(stream);
            var html = message.HtmlBody ?? "<pre>" + WebUtility.HtmlEncode(message.TextBody ?? string.Empty) + "</pre>";
            foreach (var part in message.BodyParts.OfType<MimePart>().Where(p => !string.IsNullOrEmpty(p.ContentId)))
            {
                using (var data = new MemoryStream())
                {
                    part.Content.DecodeTo(data);
                    html = html.Replace("cid:" + part.ContentId,
                        "data:" + part.ContentType.MimeType + ";base64," + Convert.ToBase64String(data.ToArray()));
                }
            }

            var encoding = new UTF8Encoding(true);
            return encoding.GetPreamble().Concat(encoding.GetBytes(html)).ToArray();
        }
    }
}
