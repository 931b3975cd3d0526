/*
 * Talks to a device's accounting interface under /acct/ over HTTP or HTTPS. It reads accounting
 * data, purges it, and pushes user lists and authorization settings. Every call goes through
 * CreateRequest and runs synchronously; the reads return the trimmed response text.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Ipp
{
    public class JbaHelper
    {
        private readonly Device _device;

        public JbaHelper(Device device)
        {
            _device = device;
        }

        private static bool SslCheck(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return true;
        }

        const string JbaBaseUrl = "http{1}://{0}/acct/{2}"; //0 = host ; 1 = empty/s for ssl; 2= acction

        private WebRequest CreateRequest(string action)
        {
            var request = WebRequest.Create($"{string.Format(JbaBaseUrl, _device.Ip, _device.PreferSsl ? "s" : string.Empty, action)}");
            var httpRequest = request as HttpWebRequest;
            if (httpRequest != null)
            {
                httpRequest.ServerCertificateValidationCallback = SslCheck;
            }
            request.ContentType = "application/xrx-acct-data";
            request.Headers.Add("Request-encoding:chunked");
            return request;
        }

        private string RequestJba(string action)
        {
            var request = CreateRequest(action);
            var response = request.GetResponse();
            var stream = response.GetResponseStream();
            return new StreamReader(stream).ReadToEnd().Trim();
        }

        private string RequestJbaPost(string action, string format)
        {
            var request = CreateRequest(action);
            request.Method = "POST";
            // For devices where IsVersaLink() is true, CRLF line breaks in the body become LF
            // before the body is ASCII-encoded.
            if (_device.IsVersaLink())
            {
                format = format.Replace("\r\n", "\n");
            }
            var bytes = Encoding.ASCII.GetBytes(format);
            using (var stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            var response = request.GetResponse();
            var data = response.GetResponseStream();
            return new StreamReader(data).ReadToEnd().Trim();
        }

        public string LoadAccounting()
        {
            return RequestJba("get_acct");
        }

        public string Purge()
        {
            return RequestJba("purge");
        }

        public void PurgeUsers()
        {
            RequestJbaPost("set_auth", "+aaav1.0+\r\n+purge");
        }

        public void AddUsers(string format)
        {
            RequestJbaPost("set_auth", format);
        }

        public void SetConfig(bool onbox, string binding)
        {
            // With onbox, only off-box authorization is switched off. Otherwise it is switched on,
            // print authorization bypass is disabled, and binding is sent quoted as the
            // authorization server.
            var format = onbox ? "authorization-off-box = FALSE" : $"authorization-off-box = TRUE\r\nprint-authorization-bypass = FALSE\r\nauthorization-server = \"{binding}\"\r\nauthorization-web-location = \"Helpers/XeroxValidation.asmx\"";
            RequestJbaPost("set_config", format);
        }
    }
}
