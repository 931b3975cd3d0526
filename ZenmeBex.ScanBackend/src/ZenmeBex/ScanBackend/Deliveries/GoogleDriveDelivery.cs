/*
 * Uploads scan blocks to Google Drive through the Drive v2 API, authorizing with an OAuth2 refresh
 * token. CanDeliver parses the connection string into _conf and checks that a token is available.
 * It has to run before CreateDelivery and DoDelivery, because both read _conf. CreateDelivery
 * builds a DriveService whose authenticator calls GetAuthorization to turn the refresh token into
 * an access token. DoDelivery looks up the target folder once, then uploads each block's file and,
 * if present, its metadata file into that folder.
 */
using Google.Apis.Authentication.OAuth2;
using Google.Apis.Drive.v2;
using Google.Apis.Drive.v2.Data;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.ScanBackend.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZenmeBex.ScanBackend.Deliveries
{

    public class GoogleDriveDelivery : BaseDelivery
    {
        /// <summary>
        /// Set only by CanDeliver and null until it runs; GetAuthorization, DeliverFile and
        /// LoadFolder all read it.
        /// </summary>
        private GoogleDriveConfiguration _conf;

        private DriveService _service;

        public DriveService Service
        {
            get { return _service; }
        }

        public override bool CanDeliver()
        {
            _conf = JsonConvert.DeserializeObject<GoogleDriveConfiguration>(this.ConnectionString);
            // Either a global refresh token in the configuration or a Google Drive credential
            // stored on the user makes delivery possible.
            var valid = !String.IsNullOrEmpty(_conf.RefreshToken) ||
                        User.Credentials.FirstOrDefault(e => e.Type == CredentialType.GOOGLE_DRIVE_TOKEN) != null;
            if (!valid)
            {
                Log.Warn("Google Drive has not global permission and user didn't authorize ZenmeBex.");
            }
            return valid;
        }

        public override bool CreateDelivery()
        {
            // Nothing here checks the token, so this always returns true. An invalid token only
            // shows up when the authenticator calls GetAuthorization, which then throws
            // DeliveryException.
            var authenticator = new OAuth2Authenticator<DotNetOpenAuth.OAuth2.WebServerClient>(
                                    new DotNetOpenAuth.OAuth2.WebServerClient(GoogleAuthenticationServer.Description,
                                                                             GoogleAuthenticationHelper.OAUTH_CLIENT_ID,
                                                                             GoogleAuthenticationHelper.OAUTH_CLIENT_SECRET),
                                    GetAuthorization);

            _service = new DriveService(authenticator);
            
            return true;
        }

        private DotNetOpenAuth.OAuth2.IAuthorizationState GetAuthorization(DotNetOpenAuth.OAuth2.WebServerClient arg)
        {
            var token = new DotNetOpenAuth.OAuth2.AuthorizationState(new[] { "https://www.googleapis.com/auth/drive" });
            token.Callback = new Uri("https://oauth.scanservice.example/GDrive/");

            var user = User.Credentials.FirstOrDefault(e => e.Type == CredentialType.GOOGLE_DRIVE_TOKEN);

            // The global token takes precedence, and the user's own credential is read only when
            // no global token is configured.
            if (!String.IsNullOrEmpty(_conf.RefreshToken))
            {
                token.RefreshToken = _conf.RefreshToken;
            }
            else if (user != null)
            {
                // A user credential value is either a JSON GoogleDriveConfiguration, recognized by
                // its leading "{", that holds the token, or the bare refresh token itself.
                if (user.Value.StartsWith("{"))
                {
                    var myConf = JsonConvert.DeserializeObject<GoogleDriveConfiguration>(user.Value);
                    token.RefreshToken = myConf.RefreshToken;
                }
                else
                {
                    token.RefreshToken = user.Value;
                }
                
            }

            // RefreshToken asks the authorization server for a new access token based on
            // token.RefreshToken. When that fails, an exception is thrown instead of returning an
            // unusable state.
            if (arg.RefreshToken(token))
            {
                return token;
            }
            throw new DeliveryException("Cannot deliver scan blocks due to invalid refresh token.");
        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            // The folder lookup runs once per batch, so every file in the batch gets the same
            // parent.
            var folder = LoadFolder();

            foreach(var block in blocks)
            {
                DeliverFile(block.FilePath, block.Filename, folder);
                if(block.MetadataPath != null)
                    DeliverFile(block.MetadataPath, block.MetadataFilename, folder);
            }
        }

        private void DeliverFile(string source, string name, IList<ParentReference> folder)
        {
            var file = new FileInfo(source);

            var body = new Google.Apis.Drive.v2.Data.File();
            body.Title = name;
            // The MIME type is derived from the file extension. Convert, set below, asks Drive to
            // store the upload in a Google format when the configuration says so.
            body.MimeType = FileUtils.MimeType(file.Extension);

            // When no folder was found, Parents stays unset and Drive places the file in the root.
            if(folder.Count > 0)
            {
                body.Parents = folder;
            }
            
            // The whole file is read into memory before the upload starts.
            var stream = new MemoryStream(System.IO.File.ReadAllBytes(source));
            var request = _service.Files.Insert(body, stream, body.MimeType);
            request.Convert = _conf.ConvertToGoogleFormat;
            // A failed upload throws, so the delivery is not taken as done.
            var progress = request.Upload();
            if (progress.Status != Google.Apis.Upload.UploadStatus.Completed)
            {
                throw new IOException(String.Format("Upload of {0} to Google Drive failed.", name), progress.Exception);
            }
        }

        public List<ParentReference> LoadFolder()
        {
            var folders = new List<ParentReference>();

            if (!String.IsNullOrEmpty(_conf.Folder))
            {
                var request = _service.Files.List();
                // Backslashes and single quotes are escaped so the name fits inside the quoted
                // literal of the Drive query; for example, Q'3 becomes Q\'3.
                var folderName = _conf.Folder.Replace("\\", "\\\\").Replace("'", "\\'");
                request.Q = String.Format("title = '{0}' and mimeType = 'application/vnd.google-apps.folder'", folderName);
                var result = request.Fetch();
                // Only the first folder with a matching title is used. With no match, the empty
                // list sends uploads to the root.
                if(result.Items.Count > 0)
                    folders.Add(new ParentReference {Id = result.Items[0].Id});
            }
            return folders;
        }
    }
}
