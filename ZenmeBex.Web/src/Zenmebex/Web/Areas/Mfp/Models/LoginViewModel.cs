/*
 * Binds the fields of a sign-in form and turns them into the credential list required by an
 * authentication method.
 */
using System;
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class LoginViewModel
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string Pin { get; set; }


        /// <summary>
        /// LoginAndPassword yields a login credential followed by a password credential,
        /// SingleSignOn yields only the login, and Pin yields only the PIN. Field values are passed
        /// on as they are, null included. Card-based methods and any other value throw
        /// ArgumentOutOfRangeException, with the message passed as its parameter-name argument.
        /// </summary>
        public IList<Credential> CreateCredentialsForMethod(AuthenticationMethods method)
        {
            var list = new List<Credential>();
            switch (method)
            {
                case AuthenticationMethods.LoginAndPassword:
                    list.AddRange(new[]{
                        new Credential(CredentialType.Login, UserName),
                        new Credential(CredentialType.Password, Password),
                    });
                    break;
                case AuthenticationMethods.SingleSignOn:
                    list.Add(new Credential(CredentialType.Login, UserName));
                    break;
                case AuthenticationMethods.Pin:
                    list.Add(new Credential(CredentialType.PIN, Pin));
                    break;

                default:
                    throw new ArgumentOutOfRangeException(string.Format("Method {0} is not supported", method));
            }

            return list;
        } 
    }
}
