// Stand-in for Microsoft.Web.Services3 (WSE 3.0): security tokens.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Microsoft.Web.Services3.Security.Tokens
{
    public enum PasswordOption
    {
        SendNone,
        SendHashed,
        SendPlainText
    }

    /// <summary>
    /// Empty here, whereas WSE's SecurityToken is abstract with members such as GetXml; in this
    /// stub only UsernameToken can write itself as XML.
    /// </summary>
    public abstract class SecurityToken
    {
    }

    /// <summary>
    /// A WS-Security UsernameToken. Hashed, the password goes as Base64(SHA-1(nonce + created +
    /// password)) with the nonce and creation time beside it.
    /// </summary>
    public class UsernameToken : SecurityToken
    {
        public const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string WsuNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private const string TokenProfile = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#";

        public UsernameToken(string username, string password, PasswordOption passwordOption)
        {
            Username = username;
            Password = password;
            PasswordOption = passwordOption;
        }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public PasswordOption PasswordOption { get; private set; }

        public XmlElement GetXml(XmlDocument document)
        {
            var token = document.CreateElement("wsse", "UsernameToken", WsseNamespace);
            Add(document, token, "wsse", "Username", WsseNamespace, Username);
            if (PasswordOption == PasswordOption.SendPlainText)
            {
                Add(document, token, "wsse", "Password", WsseNamespace, Password).SetAttribute("Type", TokenProfile + "PasswordText");
            }
            else if (PasswordOption == PasswordOption.SendHashed)
            {
                var nonce = new byte[16];
                using (var random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(nonce);
                }
                var created = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
                var createdAndPassword = Encoding.UTF8.GetBytes(created + Password);
                var input = new byte[nonce.Length + createdAndPassword.Length];
                nonce.CopyTo(input, 0);
                createdAndPassword.CopyTo(input, nonce.Length);
                using (var sha1 = SHA1.Create())
                {
                    Add(document, token, "wsse", "Password", WsseNamespace, Convert.ToBase64String(sha1.ComputeHash(input))).SetAttribute("Type", TokenProfile + "PasswordDigest");
                }
                Add(document, token, "wsse", "Nonce", WsseNamespace, Convert.ToBase64String(nonce));
                Add(document, token, "wsu", "Created", WsuNamespace, created);
            }
            return token;
        }

        private static XmlElement Add(XmlDocument document, XmlElement parent, string prefix, string name, string ns, string value)
        {
            var element = document.CreateElement(prefix, name, ns);
            element.InnerText = value;
            parent.AppendChild(element);
            return element;
        }
    }
}
