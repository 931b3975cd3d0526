/*
 * Builds authorization URLs for Box and for Microsoft online (SharePoint). Each sends a base64
 * OAuthState, escaped with Uri.EscapeDataString, as the state parameter, and redirects to a fixed
 * callback.
 */
using System;
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.Storage.Helpers
{
    public class OAuthHelper
    {
        private const string BoxClientId = "BOX_CLIENT_ID";
        private const string BoxClientSecret = "BOX_CLIENT_SECRET";

        public static string GetBoxAuthorizationUrl(Uri url, string entity, long id)
        {
            const string AUTH_URL = "https://account.box.com/api/oauth2/authorize";
            string returnUrl = "https://oauth.example/Box/";

            var state = new OAuthState(url)
            {
                Id = id,
                Entity = entity
            };
            return $"{AUTH_URL}?response_type=code&client_id={BoxClientId}&redirect_uri={returnUrl}&state={Uri.EscapeDataString(state.Encode())}";
        }

        public static string GetSharepoinOnlineAuthorizationUrl(Uri url, string entity, long id,
            SharepointOnlineConfiguration conf)
        {
            // Besides the caller URL, entity and id, the state carries conf's client id, secret
            // and site URL. The site URL is also sent as the resource parameter, and conf.ClientId
            // as client_id.
            var state = new OAuthState(url)
            {
                Entity = entity,
                Id = id,
                ClientId = conf.ClientId,
                ClientSecret = conf.ClientSecret,
                Resource = conf.Url
            };
            return $"https://login.microsoftonline.com/common/oauth2/authorize?client_id={conf.ClientId}&response_type=code&redirect_uri=https://oauth.example/MicrosoftOnline/&resource={conf.Url}&state={Uri.EscapeDataString(state.Encode())}";
        }
    }
}
