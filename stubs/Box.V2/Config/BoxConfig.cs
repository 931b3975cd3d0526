// Stand-in for Box.V2: the application's client id, secret and redirect address.
using System;

namespace Box.V2.Config
{
    public interface IBoxConfig
    {
        string ClientId { get; }

        string ClientSecret { get; }

        Uri RedirectUri { get; }
    }

    /// <summary>
    /// Unlike the Box.V2 class, this stub keeps no API host addresses.
    /// </summary>
    public class BoxConfig : IBoxConfig
    {
        public BoxConfig(string clientId, string clientSecret, Uri redirectUri)
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
            RedirectUri = redirectUri;
        }

        public string ClientId { get; private set; }

        public string ClientSecret { get; private set; }

        public Uri RedirectUri { get; private set; }
    }
}
