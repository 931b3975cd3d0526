// Stand-in for Dropbox.Api: a client whose file routes work on a local folder instead of the Dropbox service.
using System;
using Dropbox.Api.Files;

namespace Dropbox.Api
{
    /// <summary>
    /// The account is the folder named by the DROPBOX_STUB_DIR environment variable (default:
    /// DropboxStub in the temp folder). Any non-empty access token is accepted without a network
    /// round trip; an empty one fails each call with AuthException, as the service would.
    /// </summary>
    public class DropboxClient : IDisposable
    {
        public DropboxClient(string oauth2AccessToken)
        {
            if (oauth2AccessToken == null)
                throw new ArgumentNullException("oauth2AccessToken");

            Files = new FilesUserRoutes(new LocalStore(oauth2AccessToken));
        }

        public FilesUserRoutes Files { get; private set; }

        public void Dispose()
        {
        }
    }
}
