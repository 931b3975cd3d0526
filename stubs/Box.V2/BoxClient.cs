// Stand-in for Box.V2: the client, whose managers work on a local folder instead of the Box API.
using System;
using Box.V2.Auth;
using Box.V2.Config;
using Box.V2.Managers;

namespace Box.V2
{
    /// <summary>
    /// The account is the folder named by the BOX_STUB_DIR environment variable (default: BoxStub in
    /// the temp folder). A session with an access token is accepted without a network round trip.
    /// A session without one would need a token refresh from Box, which cannot be reached, so each
    /// call then fails with BoxSessionInvalidatedException and SessionAuthenticated is never raised.
    /// </summary>
    public class BoxClient
    {
        public BoxClient(IBoxConfig boxConfig, OAuthSession authSession = null)
        {
            if (boxConfig == null)
                throw new ArgumentNullException("boxConfig");

            Config = boxConfig;
            Auth = new AuthRepository(boxConfig, authSession);
            var store = new LocalStore(Auth);
            FoldersManager = new BoxFoldersManager(store);
            FilesManager = new BoxFilesManager(store);
        }

        public IBoxConfig Config { get; private set; }

        public AuthRepository Auth { get; private set; }

        public BoxFoldersManager FoldersManager { get; private set; }

        public BoxFilesManager FilesManager { get; private set; }
    }
}
