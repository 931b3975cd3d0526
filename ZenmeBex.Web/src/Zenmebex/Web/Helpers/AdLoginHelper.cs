/*
 * Checks a user's password by connecting to the directory the user came from. The directory config
 * whose Source matches the user's GUID credential is cloned, given the login and password, and
 * connected through LdapSource. A successful connect returns the same user object. A missing
 * directory, an empty password or a ConnectionException returns null. ReplaceLogin fits a typed
 * username into the shape of the configured login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Web.UserImport;

namespace ZenmeBex.Web.Helpers
{
    public class AdLoginHelper
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public static User Login(IList<AdConfig> ad, User original, string login, string password)
        {
            // First throws when the user has no GUID credential, so this expects a user that
            // carries one.
            Credential guid = original.Credentials.First(e => e.Type == CredentialType.GUID);
            Log.Trace("Using GUID: {0}", guid.Value);

            var directory = ad.FirstOrDefault(e => e.Source == guid.Source);
            if (directory == null || string.IsNullOrEmpty(password))
            {
                // Wrong credentials
                return null;
            }

            // We don't want to play with original version and side effects
            directory = directory.Clone();

            // For login with Authentication policy we want to let user login with his new/changed username/email
            Credential currentLogin = original.Credentials.FirstOrDefault(e => e.Type == CredentialType.AdLogin);
            // A stored AdLogin credential takes precedence over the typed login.
            directory.Credentials.Login = currentLogin != null ? currentLogin.Value : ReplaceLogin(directory.Credentials.Login, login);

            Log.Trace("Connecting to LDAP using login {0} / {1}", directory.Credentials.Login, password.Mask());
            directory.Credentials.Password = password;

            LdapSource source = new LdapSource()
            {
                Config = directory
            };

            try
            {
                // A successful connect is the proof of the password. Only ConnectionException is
                // turned into a null result; other exceptions propagate to the caller.
                source.Connect();
                Log.Trace("LDAP connected, user {0} will be authenticated..", original.UserName);
                return original;
            }
            catch (ConnectionException e)
            {
                Log.Debug("Wrong authentication information for user {0}. {1}", directory.Credentials.Login, e.Message);
            }

            Log.Debug("User wasn't found. Returning null...");
            return null;
        }

        /// <summary>
        /// Keeps the domain part of the configured login. "svc@dom" with "jdoe" gives "jdoe@dom",
        /// and "DOM\svc" gives "DOM\jdoe". A plain "svc", or a login that starts with a backslash,
        /// gives just "jdoe".
        /// </summary>
        public static string ReplaceLogin(string login, string newLogin)
        {
            string result = newLogin;

            int atIndex = login.IndexOf('@');
            if (atIndex < 0)
            {
                // Also for login with Authentication policy we keep the domain for username form
                int slashIndex = login.IndexOf('\\');
                if (slashIndex > 0)
                {
                    result = $"{login.Substring(0, slashIndex)}\\{newLogin}";
                }
            }
            else
            {
                // With email we can only change username part
                result = $"{newLogin}{login.Substring(atIndex)}";
            }

            return result;
        }
    }
}
