// Stand-in for Aspose.Email: how the IMAP and POP3 clients secure their connection.
using MailKit.Security;

namespace Aspose.Email
{
    public enum SecurityOptions
    {
        /// <summary>
        /// TLS once connected (STARTTLS, STLS) where the server offers it.
        /// </summary>
        Auto,

        /// <summary>
        /// TLS from the start (IMAPS, POP3S).
        /// </summary>
        SSLImplicit
    }

    internal static class SecurityOptionsHelper
    {
        public static SecureSocketOptions ToMailKit(this SecurityOptions options)
        {
            return options == SecurityOptions.SSLImplicit ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTlsWhenAvailable;
        }
    }
}
