/*
 * Holds the credentials sent to the web API and turns the non-empty ones into typed Credential
 * objects. ToString writes a log-style summary that masks the password and PIN. IsEmpty,
 * IsAuthentication and IsOnlyCard sort the input into cases. None of them look at Email. No method
 * in this class reads Ip or PrintAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// Authentication Info model
    /// </summary>
    public class AuthenticationInfo
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string Pin { get; set; }
        public string Email { get; set; }
        public string Card { get; set; }
        public bool? PrintAll { get; set; }
        public string Ip { get; set; }

        /// <summary>
        /// Check if is empty
        /// </summary>
        /// <returns></returns>
        internal bool IsEmpty()
        {
            // Email is not checked, so a request that carries only an e-mail still counts as
            // empty.
            return String.IsNullOrEmpty(Login) && String.IsNullOrEmpty(Password) && String.IsNullOrEmpty(Pin) && String.IsNullOrEmpty(Card);
        }

        /// <summary>
        /// Check if has login/pass or pin or card
        /// </summary>
        /// <returns></returns>
        internal bool IsAuthentication()
        {
            // A login counts only together with a password, while a PIN or a card is enough by
            // itself; for example, Login "a" with no password, PIN or card gives false.
            return (!String.IsNullOrEmpty(Login) && !String.IsNullOrEmpty(Password)) || (!String.IsNullOrEmpty(Pin)) || (!String.IsNullOrEmpty(Card));
        }

        /// <summary>
        /// Return info has only Card
        /// </summary>
        /// <returns></returns>
        internal bool IsOnlyCard()
        {
            // Email is not checked, so a card together with an e-mail still returns true.
            return String.IsNullOrEmpty(Login) && String.IsNullOrEmpty(Password) && String.IsNullOrEmpty(Pin) && !String.IsNullOrEmpty(Card);
        }


        /// <summary>
        /// Convert info to credentials
        /// </summary>
        /// <returns></returns>
        public IList<Credential> ToCredentials()
        {
            // Null or empty fields are skipped, so the list holds zero to five entries in the
            // fixed order Login, Password, PIN, Email, Card; with nothing set it is empty.
            var credentials = new List<Credential>();
            if (!String.IsNullOrEmpty(Login))
            {
                credentials.Add(new Credential(CredentialType.Login, Login));
            }
            if (!String.IsNullOrEmpty(Password))
            {
                credentials.Add(new Credential(CredentialType.Password, Password));
            }
            if (!String.IsNullOrEmpty(Pin))
            {
                credentials.Add(new Credential(CredentialType.PIN, Pin));
            }
            if (!String.IsNullOrEmpty(Email))
            {
                credentials.Add(new Credential(CredentialType.Email, Email));
            }
            if (!String.IsNullOrEmpty(Card))
            {
                // A card is looked up as the card credential that the user editor, the user import
                // and the card assignment store.
                credentials.Add(new Credential(CredentialType.Card, Card));
            }
            return credentials;
        }


        /// <summary>
        /// To string
        /// </summary>
        /// <returns>string object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            if (!String.IsNullOrEmpty(Login))
            {
                sb.Append("Login: ").AppendLine(Login);
            }
            if (!String.IsNullOrEmpty(Password))
            {
                // The password and PIN values are replaced by asterisks so this text can be logged
                // without them, while login, e-mail and card are written as given.
                sb.AppendLine("Password: ***");
            }
            if (!String.IsNullOrEmpty(Pin))
            {
                sb.AppendLine("PIN: ***");
            }
            if (!String.IsNullOrEmpty(Email))
            {
                sb.Append("E-mail: ").AppendLine(Email);
            }
            if (!String.IsNullOrEmpty(Card))
            {
                sb.Append("Card: ").AppendLine(Card);
            }
            // Each field that is present ends with a line break; with nothing set the result is an
            // empty string.
            return sb.ToString();
        }
    }
}
