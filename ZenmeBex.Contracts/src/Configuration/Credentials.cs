/*
 * Login and password pair, held by FtpConfig, that converts into a System.Net NetworkCredential.
 */
using System.Net;

namespace ZenmeBex.Contracts.Configuration
{
    public class Credentials
    {
        public string Login { get; set; }

        public string Password { get; set; }

        public NetworkCredential ToNetworkCredential()
        {
            return new NetworkCredential(Login, Password);
        }
    }
}
