/*
 * Builds Dropbox clients from a configured token and produces the Dropbox OAuth authorization
 * address, carrying the caller's location, entity and id in an encoded state value.
 */
using System;
using Dropbox.Api;
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.ScanBackend.Helpers
{
    public class DropBoxHelper
    {
        private const string Key = "YOUR_DROPBOX_APP_KEY";
        private const string Secret = "YOUR_DROPBOX_APP_SECRET";

        public static DropboxClient CreateClient()
        {
            return null;
        }

        public static DropboxClient CreateClient(DropBoxConfiguration auth)
        {
            // The client is built from the configured token alone, so the app key is not involved
            // here.
            return new DropboxClient(auth.Token);
        }

        public static string GetAuthorizationUrl(Uri url, string entity, long id)
        {
            const string redirectUrl = "https://oauth.scanhub.example/DropBox/";
            var state = new OAuthState(url){ Id = id, Entity = entity };
            // Encode turns the state into Base64 JSON, which is passed unescaped as the state
            // argument.
            return DropboxOAuth2Helper.GetAuthorizeUri(OAuthResponseType.Code, Key, new Uri(redirectUrl),state.Encode()).ToString();
        }
    }
}
