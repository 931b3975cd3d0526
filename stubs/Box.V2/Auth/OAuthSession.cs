// Stand-in for Box.V2: the OAuth session (tokens) and the repository that holds it.
using System;
using Box.V2.Config;

namespace Box.V2.Auth
{
    public class OAuthSession
    {
        public OAuthSession(string accessToken, string refreshToken, int expiresIn, string tokenType)
        {
            AccessToken = accessToken;
            RefreshToken = refreshToken;
            ExpiresIn = expiresIn;
            TokenType = tokenType;
        }

        public string AccessToken { get; private set; }

        public string RefreshToken { get; private set; }

        public int ExpiresIn { get; private set; }

        public string TokenType { get; private set; }
    }

    public class SessionAuthenticatedEventArgs : EventArgs
    {
        public SessionAuthenticatedEventArgs(OAuthSession session)
        {
            Session = session;
        }

        public OAuthSession Session { get; private set; }
    }

    /// <summary>
    /// Holds the session. SessionAuthenticated would report a refreshed session; the stand-in
    /// never refreshes (that needs the Box token endpoint), so it is never raised.
    /// </summary>
    public class AuthRepository
    {
        internal AuthRepository(IBoxConfig config, OAuthSession session)
        {
            Config = config;
            Session = session;
        }

        public IBoxConfig Config { get; private set; }

        public OAuthSession Session { get; private set; }

        public event EventHandler<SessionAuthenticatedEventArgs> SessionAuthenticated;

        public event EventHandler SessionInvalidated;

        internal void CheckSession()
        {
            if (Session == null || string.IsNullOrEmpty(Session.AccessToken))
            {
                var handler = SessionInvalidated;
                if (handler != null)
                    handler(this, EventArgs.Empty);
                throw new Exceptions.BoxSessionInvalidatedException(
                    "The session has no access token, and refreshing it needs the Box token endpoint, which cannot be reached.");
            }
        }
    }
}
