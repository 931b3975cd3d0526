/*
 * Builds browser URLs for Google's OAuth consent page: one asks for Drive access for a given
 * entity and id, the other asks for read-only directory users and groups using credentials from an
 * AD configuration. Both send an OAuthState as the state parameter, encoded as base64 JSON and
 * URL-encoded, and both redirect to a fixed callback under BASE_URL.
 */
using System;
using System.Web;
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.Storage.Helpers
{
    public class GoogleAuthenticationHelper
    {
        private static readonly string AUTH_URL = @"https://accounts.google.com/o/oauth2/auth";
        private static readonly string BASE_URL = @"https://oauth.example";

        public static string CLIENT_ID = "GOOGLE_CLIENT_ID";
        public static string CLIENT_SECRET = "GOOGLE_CLIENT_SECRET";
        public static string[] SCOPES = { @"https://www.googleapis.com/auth/drive" };

        public static string GetAuthorizationUrl(Uri url, string entity, long id)
        {
            var returnUrl = $"{BASE_URL}/GDrive/";
            var state = new OAuthState
            {
                Id = id,
                Entity = entity,
                Url = $"{url.Scheme}://{url.Host}:{url.Port}/"
            };
            return $"{AUTH_URL}?prompt=consent&response_type=code&access_type=offline&scope={HttpUtility.UrlEncode("https://www.googleapis.com/auth/drive")}&client_id={CLIENT_ID}&redirect_uri={returnUrl}&state={HttpUtility.UrlEncode(OAuthState.Encode(state))}";
        }

        /// <summary>
        /// The state carries the client id and secret from config.Credentials and the Source cast
        /// to int as its Id. The same client id is also sent as client_id.
        /// </summary>
        public static string GetDirectoryAuthorizationUrl(Uri url, AdConfig config)
        {
            var returnUrl = $"{BASE_URL}/GDirectory/";
            var state = new OAuthState
            {
                Id = (int)config.Source,
                ClientId = config.Credentials.Login,
                ClientSecret = config.Credentials.Password,
                Url = $"{url.Scheme}://{url.Host}:{url.Port}/"
            };
            return $"{AUTH_URL}?prompt=consent&response_type=code&access_type=offline&scope={HttpUtility.UrlEncode("https://www.googleapis.com/auth/admin.directory.user.readonly https://www.googleapis.com/auth/admin.directory.group.readonly")}&client_id={state.ClientId}&redirect_uri={returnUrl}&state={HttpUtility.UrlEncode(OAuthState.Encode(state))}";
        }
    }
}
