// Stand-in for Google.Apis.Drive.v2: the Drive service, a BaseClientService whose Files resource works on a local folder.
using System.Collections.Generic;
using Google.Apis.Services;

namespace Google.Apis.Drive.v2
{
    /// <summary>
    /// "My Drive" is the folder named by the GOOGLEDRIVE_STUB_DIR environment variable (default:
    /// GoogleDriveStub in the temp folder). The initializer's credential is kept but no request
    /// goes to Google: a UserCredential holding an access or refresh token is accepted as it is;
    /// one holding neither fails each request with TokenResponseException, as a refresh would.
    /// </summary>
    public class DriveService : BaseClientService
    {
        public DriveService()
            : this(new Initializer())
        {
        }

        public DriveService(Initializer initializer)
            : base(initializer)
        {
            Files = new FilesResource(new LocalDrive(this));
        }

        public virtual FilesResource Files { get; private set; }

        public override string Name { get { return "drive"; } }

        public override string BaseUri { get { return "https://www.googleapis.com/drive/v2/"; } }

        public override string BasePath { get { return "drive/v2/"; } }

        public override IList<string> Features { get { return new string[0]; } }

        /// <summary>The scopes the service knows.</summary>
        public class Scope
        {
            public static string Drive = "https://www.googleapis.com/auth/drive";
        }
    }
}
