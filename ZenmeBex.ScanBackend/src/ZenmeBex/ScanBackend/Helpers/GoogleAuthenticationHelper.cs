/*
 * Wraps Google OAuth 2 for Drive access on top of DotNetOpenAuth. It builds the consent URL,
 * exchanges the returned code for an authorization state, and wraps a state holding a refresh
 * token in an authenticator for API calls. GetCredentials ties these steps together, and its
 * exceptions carry a fresh consent URL so the caller can send the user through authorization
 * again. Every method is static and reads the shared client fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using DotNetOpenAuth.OAuth2;
using Google.Apis.Authentication;
using Google.Apis.Authentication.OAuth2;
using Google.Apis.Authentication.OAuth2.DotNetOpenAuth;
using System.Web;

namespace ZenmeBex.ScanBackend.Helpers
{
    public class GoogleAuthenticationHelper
    {
        public static string OAUTH_CLIENT_ID = @"YOUR_OAUTH_CLIENT_ID";
        public static string OAUTH_CLIENT_SECRET = @"YOUR_OAUTH_CLIENT_SECRET";

        /// <summary>
        /// CLIENT_ID and CLIENT_SECRET are read by ExchangeCode, GetAuthenticatorFromState and the
        /// state-based GetAuthorizationUrl; because they are mutable statics, a change affects
        /// every later call.
        /// </summary>
        public static string CLIENT_ID = "YOUR_CLIENT_ID";
        public static string CLIENT_SECRET = "YOUR_CLIENT_SECRET";
        static string[] SCOPES = new[] { @"https://www.googleapis.com/auth/drive" };
        /// <summary>
        /// AuthorizationUrl is settable so GetCredentials can attach a consent URL to an exception
        /// created without one.
        /// </summary>
        public class GetCredentialsException : Exception
        {
            public string AuthorizationUrl { get; set; }

            public GetCredentialsException(string authorizationUrl)
            {
                AuthorizationUrl = authorizationUrl;
            }
        }

        public class NoRefreshTokenException : GetCredentialsException
        {
            public NoRefreshTokenException(string authorizationUrl) : base(authorizationUrl)
            {
            }
        }

        class CodeExchangeException : GetCredentialsException
        {
            public CodeExchangeException(string authorizationUrl) : base(authorizationUrl)
            {
            }
        }

        class NoUserIdException : Exception
        {
        }

        /// <summary>
        /// Native client that carries an already obtained authorization state, so the authenticator
        /// can read that state through GetState.
        /// </summary>
        public class StoredStateClient : NativeApplicationClient
        {
            public StoredStateClient(AuthorizationServerDescription authorizationServer, string clientIdentifier, string clientSecret, IAuthorizationState state) : base(authorizationServer, clientIdentifier, clientSecret)
            {
                State = state;
            }

            public IAuthorizationState State { get; private set; }

            /// <summary>
            /// Static with this signature so it can be passed as the state-provider delegate to
            /// OAuth2Authenticator.
            /// </summary>
            public static IAuthorizationState GetState(StoredStateClient provider)
            {
                return provider.State;
            }
        }

        public static IAuthenticator GetAuthenticatorFromState(IAuthorizationState credentials)
        {
            var provider = new StoredStateClient(GoogleAuthenticationServer.Description,
                                                 CLIENT_ID, CLIENT_SECRET, credentials);
            var authenticator = new OAuth2Authenticator<StoredStateClient>(
                provider, StoredStateClient.GetState);

            authenticator.LoadAccessToken();

            return authenticator;
        }

        private static string RedirectUri(Uri url)
        {
            return string.Format("{0}://{1}:{2}/{3}FinishAuthorization", url.Scheme, url.Host, url.Port, url.Segments[1]);
        }

        public static IAuthorizationState ExchangeCode(string authorizationCode, Uri url)
        {
            return ExchangeCode(authorizationCode, RedirectUri(url));
        }

        /// <summary>
        /// The callback set here is sent with the code, so it has to match the redirect used when
        /// consent was requested. A protocol failure becomes a CodeExchangeException with no URL,
        /// which GetCredentials fills in.
        /// </summary>
        public static IAuthorizationState ExchangeCode(string authorizationCode, string url)
        {
            var provider = new NativeApplicationClient(GoogleAuthenticationServer.Description, CLIENT_ID, CLIENT_SECRET);

            IAuthorizationState credentials = new AuthorizationState((IEnumerable<string>) null);
            credentials.Callback = new Uri(url);

            try
            {
                credentials = provider.ProcessUserAuthorization(authorizationCode, credentials);
            }
            catch (DotNetOpenAuth.Messaging.ProtocolException)
            {
                throw new CodeExchangeException(null);
            }

            return credentials;
        }

        public static string GetAuthorizationUrl(Uri url, string entity, long id)
        {
            string uri = "https://oauth.scan-portal.example/GDrive/";
            OAuthState state = new OAuthState
            {
                Id = id,
                Entity = entity,
                Url = string.Format("{0}://{1}:{2}/", url.Scheme, url.Host, url.Port)
            };

            string auth = "https://accounts.google.com/o/oauth2/auth";
            string client = "YOUR_OAUTH_CLIENT_ID";
            
            return
                $"{auth}?response_type=code&access_type=offline&scope={HttpUtility.UrlEncode("https://www.googleapis.com/auth/drive")}&client_id={client}&redirect_uri={uri}&state={HttpUtility.UrlEncode(OAuthState.Encode(state))}";
        }   

        public static string GetAuthorizationUrl(string state, Uri url)
        {
            var provider = new NativeApplicationClient(GoogleAuthenticationServer.Description);
            provider.ClientIdentifier = CLIENT_ID;

            var credentials = new AuthorizationState(SCOPES);
            credentials.Callback = new Uri(RedirectUri(url));
            
            // The library builds the base request; Set then replaces or adds access_type=offline,
            // approval_prompt=force and the caller's state in its query.
            UriBuilder uri = new UriBuilder(provider.RequestUserAuthorization(credentials));
            NameValueCollection query = HttpUtility.ParseQueryString(uri.Query);
            query.Set("access_type", "offline");
            query.Set("approval_prompt", "force");
            query.Set("state", state);
            uri.Query = query.ToString();
            return uri.Uri.ToString();
        }

        public static IAuthenticator GetCredentials(string authorizationCode, string state, Uri url)
        {
            try
            {
                IAuthorizationState newCredentials = GoogleAuthenticationHelper.ExchangeCode(authorizationCode, url);
                // A state without a refresh token is not turned into an authenticator; control
                // falls through to the NoRefreshTokenException below.
                if (!string.IsNullOrEmpty(newCredentials.RefreshToken))
                {
                    return GetAuthenticatorFromState(newCredentials);
                }
            }
            catch (CodeExchangeException cee)
            {
                Console.WriteLine("An error occurred during code exchange.");
                cee.AuthorizationUrl = GetAuthorizationUrl(state, url);
                throw cee;
            }
            catch (NoUserIdException)
            {
                // A missing user id is only logged, and then also ends in NoRefreshTokenException.
                Console.WriteLine("No user ID could be retrieved.");
            }

            throw new NoRefreshTokenException(GetAuthorizationUrl(state, url));
        }

        /// <summary>
        /// Returns whatever refresh token the exchange produced, with no check for null or empty.
        /// </summary>
        public static string GetRefreshToken(string authCode, Uri url)
        {
            return ExchangeCode(authCode, url).RefreshToken;
        }

        public static string GetRefreshToken(string authCode, string url)
        {
            return ExchangeCode(authCode, url).RefreshToken;
        }
    }
}
