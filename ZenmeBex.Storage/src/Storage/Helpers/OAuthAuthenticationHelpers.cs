/*
 * OAuthState is the payload sent through the OAuth state parameter. Encode writes it as JSON
 * without null members, then base64 of the UTF-8 bytes, and Decode reverses both steps. The
 * Google, Box, Microsoft and Dropbox helpers fill it with the caller's base URL and the target
 * entity and id. DropBoxHelper creates a Dropbox client from a stored token and builds a code-flow
 * authorization URL.
 */
using System;
using System.Text;
using System.Web;
using Dropbox.Api;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.Storage.Helpers
{
    public class OAuthState
    {
        public long Id { get; set; }

        public string Entity { get; set; }

        public string Url { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string Resource { get; set; }

        public OAuthState()
        {
            
        }

        public OAuthState(Uri url)
        {
            Url = $"{url.Scheme}://{url.Host}:{url.Port}/";
        }

        public static string Encode(OAuthState state)
        {
            // Null properties are left out, so a state holding only Id, Entity and Url carries no
            // client fields at all.
            string json = JsonConvert.SerializeObject(state, Formatting.None, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
        }

        public string Encode()
        {
            return Encode(this);
        }

        /// <summary>
        /// Convert.FromBase64String throws on input that is not valid base64. A string produced by
        /// Encode round-trips, and fields that were left out come back null.
        /// </summary>
        public static OAuthState Decode(string input)
        {
            string json = Encoding.UTF8.GetString(Convert.FromBase64String(input));
            return JsonConvert.DeserializeObject<OAuthState>(json);
        }
    }

    public class DropBoxHelper
    {
        // ReSharper disable once InconsistentNaming
        private const string Key = "DROPBOX_APP_KEY";

        // ReSharper disable once InconsistentNaming
        private const string Secret = "DROPBOX_APP_SECRET";

        public static DropboxClient CreateClient()
        {
            return null;
        }

        /// <summary>
        /// The stored token is passed to the client as its access token.
        /// </summary>
        public static DropboxClient CreateClient(DropBoxConfiguration auth)
        {
            return new DropboxClient(auth.Token);
        }

        public static string GetAuthorizationUrl(Uri url, string entity, long id)
        {
            string returnUrl = "https://oauth.example/DropBox/";

            var state = new OAuthState(url)
            {
                Id = id,
                Entity = entity
            };
            return DropboxOAuth2Helper.GetAuthorizeUri(OAuthResponseType.Code, Key, new Uri(returnUrl), state.Encode()).ToString();
        }
    }
}
