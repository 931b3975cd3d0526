/*
 * Sends an RSA-encrypted message to the licensing server's operation endpoint and builds the
 * subscription endpoint URL that LicenseInfo gives each license validator.
 */
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace ZenmeBex.Web.Helpers
{
    public class LicenseServerHelper
    {
        public static string LICENSE_SERVER_URL = "https://licensing.example/api/";

        /// <summary>
        /// OAEP padding limits the message to what one RSA block of the key size holds, and Encrypt
        /// throws on longer input. Error HTTP statuses come back as the response instead of being
        /// thrown; a WebException without a response, such as a connection failure, returns null.
        /// </summary>
        public static HttpWebResponse Request(string publicKey, string message)
        {
            var encryptedMessage = string.Empty;
            using (var rsaProvider = new RSACryptoServiceProvider())
            {
                rsaProvider.FromXmlString(publicKey);
                var b = Encoding.Default.GetBytes(message);

                encryptedMessage = System.Convert.ToBase64String(rsaProvider.Encrypt(b, true));
            }

            // The form body is "=" followed by the URL-encoded Base64 text, which makes it a
            // single unnamed field.
            var post = string.Format("={0}", HttpUtility.UrlEncode(encryptedMessage));
            var request = (HttpWebRequest) WebRequest.Create(string.Format("{0}operation/", LICENSE_SERVER_URL));
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = post.Length;
            using (var s = new StreamWriter(request.GetRequestStream(), Encoding.ASCII))
            {
                s.Write(post);
                s.Close();
            }

            try
            {
                return (HttpWebResponse) request.GetResponse();
            }
            catch (WebException we)
            {
                return (HttpWebResponse)we.Response;
            }
        }

        internal static string GetSubscriptionServerUrl()
        {
            return string.Format("{0}subscription/", LICENSE_SERVER_URL);
        }
    }
}
