/*
 * Builds OAuth authorization addresses for Box and SharePoint Online and packs request context
 * into the state parameter. Each builder fills an OAuthState with the entity, the id, and the
 * scheme, host and port of the calling address. The SharePoint builder also copies client id,
 * client secret and resource from its configuration. Encode writes the state as JSON without null
 * members and Base64-encodes the UTF-8 bytes. Decode reverses both steps, so the properties Encode
 * wrote come back unchanged.
 */
using System;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using System.Text;

namespace ZenmeBex.ScanBackend.Helpers
{
    public class OAuthHelper
    {
        // Box ClientId / ClientSecret
        private const string BoxClientId = "YOUR_BOX_CLIENT_ID";
        private const string BoxClientSecret = "YOUR_BOX_CLIENT_SECRET";

        public static string GetBoxAuthorizationUrl(Uri url, string entity, long id)
        {
            const string redirectUrl = "https://oauth.scanhub.example/Box/";
            var state = new OAuthState(url) { Id = id, Entity = entity };
            // The state value is Base64, so characters like '+' and '/' are URL-escaped
            // before going into the query.
            return string.Format("{0}?response_type=code&client_id={1}&redirect_uri={2}&state={3}", "https://account.box.com/api/oauth2/authorize", BoxClientId, redirectUrl, Uri.EscapeDataString(state.Encode()));
        }

        public static string GetSharepoinOnlineAuthorizationUrl(Uri url, string entity, long id, SharepointOnlineConfiguration conf)
        {
            var state = new OAuthState(url)
            {
                Entity = entity, 
                Id = id, 
                ClientId = conf.ClientId, 
                ClientSecret = conf.ClientSecret, 
                Resource = conf.Url
            };
            // Client id and resource go into the query as given, and only the state is escaped.
            return string.Format("https://login.microsoftonline.com/common/oauth2/authorize?client_id={0}&response_type=code&redirect_uri=https://oauth.scanhub.example/MicrosoftOnline/&resource={1}&state={2}", conf.ClientId, conf.Url, Uri.EscapeDataString(state.Encode()));
        }
    }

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
            Url = string.Format("{0}://{1}:{2}/", url.Scheme, url.Host, url.Port);
        }

        public static string Encode(OAuthState state)
        {
            // Null members are left out, so a Box state carries only Id, Entity and Url. Id is a
            // long and is always written, even when it is 0.
            var json = JsonConvert.SerializeObject(state, Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
        }

        public string Encode()
        {
           return Encode(this);
        }

        public static OAuthState Decode(string input)
        {
            // Throws FormatException when input is not valid Base64; JSON members that are missing
            // keep their default values.
            return JsonConvert.DeserializeObject<OAuthState>(Encoding.UTF8.GetString(Convert.FromBase64String(input)));
        }
    }
}
