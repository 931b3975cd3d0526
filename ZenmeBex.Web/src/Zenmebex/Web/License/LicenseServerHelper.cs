/*
 * Sends license requests to the licensing server. Activation, refresh and deactivation requests
 * get this machine's hardware key, are encrypted by an activator built from
 * LicenseConstants.PublicKey, and are posted as a form body through Execute. OfflineActivate
 * builds the same encrypted activation but returns it as a string instead of posting it.
 * NotifyIntegrity posts an encrypted log message at a throttled rate. Every path that encrypts
 * first calls VerifyPublicKey, which throws if the key constant's MD5 hash differs from the stored
 * one.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Http;
using ZenmeBex.Contracts;
using ZenmeBex.Web.Helpers;
using RestSharp.Extensions;
using WebException = System.Net.WebException;

namespace ZenmeBex.Web.License
{
    public class LicenseServerHelper
    {
        /// <summary>
        /// Static count of NotifyIntegrity calls shared by the whole process; a call sends only
        /// when it finds the count at exactly 5.
        /// </summary>
        private static int NOTIFY_COUNTER = 0;

        public static bool VerifyPublicKey()
        {
            using (var csp = new MD5CryptoServiceProvider())
            {
                byte[] data = csp.ComputeHash(Encoding.Default.GetBytes(LicenseConstants.PublicKey));

                var builder = new StringBuilder();
                // Formats the digest as 32 lowercase hex characters to match the stored value.
                for (var i = 0; i < data.Length; i++)
                {
                    builder.Append(data[i].ToString("x2"));
                }

                if (builder.ToString() != "1a2331927885434f094edb9b2eeee24a")
                    throw new SystemException("Integrity error");
            }
            // Reached only when the hash matches, so the method either returns true or throws;
            // callers rely on the exception.
            return true;
        }

        private static string LicenseServerUrl()
        {
            string ip = StaticHolder.Configuration?.Cluster?.Ip;
            // A null configuration, cluster or IP falls through to the "com" server choice.
            string tld = ip != null && ip.EndsWith(".licensing.local") ? "local" : "com";
            return $"https://partner.licensing-{tld}.example/";
        }

        public static HttpWebResponse Activate(string number)
        {
            // HardwareKey is left empty here and filled in by Execute.
            return Execute(new LicenseActivationRequest
            {
                Operation = ActivationRequestType.Activation,
                LicenseNumber = number,
            });
        }

        public static string OfflineActivate(string number)
        {
            var request = new LicenseActivationRequest
            {
                Operation = ActivationRequestType.Activation,
                HardwareKey = HardwareIdentifier.ForCurrentComputer(),
                LicenseNumber = number,
            };

            VerifyPublicKey();

            return new LicenseActivatorBuilder()
                .PublicKey(LicenseConstants.PublicKey)
                .ToActivator()
                .EncryptRequest(request);
        }

        public static HttpWebResponse Refresh(string number, Guid guid)
        {
            return Execute(new LicenseActivationRequest
            {
                Operation = ActivationRequestType.Refresh,
                LicenseNumber = number,
                LicenseGuid = guid,
            });
        }

        public static HttpWebResponse Deactivation(string number, Guid guid)
        {
            return Execute(new LicenseActivationRequest
            {
                Operation = ActivationRequestType.Deactivation,
                LicenseNumber = number,
                LicenseGuid = guid,
            });
        }

        public static bool NotifyIntegrity(string number, string message)
        {
            bool result = false;
            // Calls 0 to 4 only count, and the sixth call sends. A success moves the count to 6,
            // and nothing more is sent until the count passes 100 and a call arrives during local
            // hour 4, which resets it to 0 and then 1. A non-OK status decrements before the final
            // increment, so the count stays at 5 and the next call retries. An error status from
            // GetResponse throws WebException before the increment, which also leaves it at 5.
            if (NOTIFY_COUNTER == 5)
            {
                VerifyPublicKey();

                var activator = new LicenseActivatorBuilder()
                    .PublicKey(LicenseConstants.PublicKey)
                    .ToActivator();
                var package = new ServerLicenseLog
                    {
                        LicenseNumber = number,
                        Content = HardwareIdentifier.ForCurrentComputer() + ": " + message,
                    };
                // The body is a single form field with an empty name: '=' followed by the
                // URL-encoded ciphertext.
                var postData = $"={HttpUtility.UrlEncode(activator.EncryptRequest(package))}";

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create($"{LicenseServerUrl()}ServerApi/LicenseLog/");
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                // After URL encoding the body is pure ASCII, so its character count equals its
                // byte count.
                req.ContentLength = postData.Length;

                using (StreamWriter sw = new StreamWriter(req.GetRequestStream(), Encoding.ASCII))
                {
                    sw.Write(postData);
                    sw.Close();
                }

                result = ((HttpWebResponse)req.GetResponse()).StatusCode == HttpStatusCode.OK;
                if (!result)
                {
                    NOTIFY_COUNTER--;
                }
            }
            else if (NOTIFY_COUNTER > 100)
            {
                if (DateTime.Now.Hour == 4)
                {
                    NOTIFY_COUNTER = 0;
                }
            }

            NOTIFY_COUNTER++;
            return result;
        }

        private static HttpWebResponse Execute(LicenseActivationRequest req)
        {
            // None of the public callers set HardwareKey, so it is always this machine's
            // identifier.
            if (string.IsNullOrEmpty(req.HardwareKey))
            {
                req.HardwareKey = HardwareIdentifier.ForCurrentComputer();
            }

            VerifyPublicKey();

            var activator = new LicenseActivatorBuilder()
                .PublicKey(LicenseConstants.PublicKey)
                .ToActivator();
            var postData = $"={HttpUtility.UrlEncode(activator.EncryptRequest(req))}";

            HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create($"{LicenseServerUrl()}api/activation/");
            httpReq.Method = "POST";
            httpReq.ContentType = "application/x-www-form-urlencoded";
            httpReq.ContentLength = postData.Length;

            using (StreamWriter sw = new StreamWriter(httpReq.GetRequestStream(), Encoding.ASCII))
            {
                sw.Write(postData);
                sw.Close();
            }

            try
            {
                return (HttpWebResponse)httpReq.GetResponse();
            }
            catch (WebException ex)
            {
                // HttpWebRequest throws on non-success statuses, so this returns the error
                // response to the caller instead. It is null when no response arrived, such as on
                // a connection failure.
                return (HttpWebResponse)ex.Response;
            }
        }

        internal static string GetSubscriptionServerUrl()
        {
            // LicenseInfo.LoadLicense passes this to the validator as its subscription endpoint.
            return $"{LicenseServerUrl()}api/subscriptionnew/";
        }
    }
}
