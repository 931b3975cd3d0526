// Stand-in for Dropbox.Api: builds the OAuth 2 authorization link (no network is involved).
using System;
using System.Collections.Generic;

namespace Dropbox.Api
{
    public enum OAuthResponseType
    {
        Token,
        Code
    }

    public static class DropboxOAuth2Helper
    {
        private const string AuthorizeUri = "https://www.dropbox.com/oauth2/authorize";

        /// <summary>The page the user opens to grant access; the state comes back on the redirect.</summary>
        public static Uri GetAuthorizeUri(OAuthResponseType oauthResponseType, string clientId, Uri redirectUri, string state = null,
            bool forceReapprove = false, bool disableSignup = false)
        {
            if (string.IsNullOrEmpty(clientId))
                throw new ArgumentNullException("clientId");
            if (redirectUri == null && oauthResponseType == OAuthResponseType.Token)
                throw new ArgumentNullException("redirectUri");

            var query = new List<string>
            {
                "response_type=" + (oauthResponseType == OAuthResponseType.Code ? "code" : "token"),
                "client_id=" + Uri.EscapeDataString(clientId)
            };
            if (redirectUri != null)
                query.Add("redirect_uri=" + Uri.EscapeDataString(redirectUri.ToString()));
            if (!string.IsNullOrEmpty(state))
                query.Add("state=" + Uri.EscapeDataString(state));
            if (forceReapprove)
                query.Add("force_reapprove=true");
            if (disableSignup)
                query.Add("disable_signup=true");

            return new Uri(AuthorizeUri + "?" + string.Join("&", query));
        }
    }
}
