/*
 * Backs storage with Google Drive through the v2 API. CanConnect must run first: it parses the
 * JSON connection string into _conf, which PrepareConnection (via GetRefreshToken), LoadFolder and
 * UploadFile all read. PrepareConnection builds the DriveService from a refresh token taken from
 * the configuration or the user's credential. Listing, uploading and folder creation fall back to
 * a default folder from the configured Folder, resolved as a Drive ID or as a path whose missing
 * folders are created. Queries are built in the Drive query language with escaped literals and a
 * MIME filter cached across instances, and downloads go to random temp files, with Google-native
 * documents exported as PDF.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Drive.v2;
using Google.Apis.Drive.v2.Data;
using Google.Apis.Services;
using Google.Apis.Upload;
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Storage.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using File = System.IO.File;

namespace ZenmeBex.Storage
{
    public class GoogleDriveStorage : BaseStorage
    {
        /// <summary>
        /// Static, so one filter string built on first use serves every instance.
        /// </summary>
        private static string _mimeTypes = String.Empty;
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Null until CanConnect parses the connection string.
        /// </summary>
        private GoogleDriveConfiguration _conf;
        public DriveService Service { get; private set; }

        public GoogleDriveStorage(string conf, User user) : base(conf, user)
        {
        }

        /// <summary>
        ///     Translate file types to Google Drive filters
        /// </summary>
        /// <returns></returns>
        private string SupportedMimeTypes()
        {
            if (string.IsNullOrEmpty(_mimeTypes))
            {
                // Each key is a MIME type or prefix and each value the query operator used for it;
                // the "application/vnd.google-apps." prefix also covers folders, so folders pass
                // the filter.
                Dictionary<string, string> types = new Dictionary<string, string>()
                {
                    {"application/vnd.google-apps.", "contains"},
                    {"application/vnd.openxmlformats-officedocument", "contains"},
                    {"image/", "contains"},
                    {FileUtils.MimeType(".pdf"), "="},
                    {FileUtils.MimeType(".doc"), "="},
                    {FileUtils.MimeType(".xls"), "="},
                    {FileUtils.MimeType(".ppt"), "="}
                };

                // Produces e.g. "(mimeType contains 'image/' or mimeType = '…')" with the terms
                // joined by " or " inside one pair of parentheses.
                _mimeTypes = $"({String.Join(" or ", types.Select(e => $"mimeType {e.Value} '{e.Key}'").ToList())})";
            }

            return _mimeTypes;
        }

        /// <summary>
        ///     Escape a value for use inside a quoted Google Drive query literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeQuery(string value)
        {
            // Backslashes are doubled before quotes are escaped, so the backslashes added for
            // quotes are not doubled again; O'Brien becomes O\'Brien.
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        ///     Prepare Google.API.Drive.v2 instance.
        /// </summary>
        /// <returns>Return always true</returns>
        public override bool PrepareConnection()
        {
            // Only the refresh token is set on the token response.
            TokenResponse token = new TokenResponse {RefreshToken = GetRefreshToken()};

            GoogleAuthorizationCodeFlow.Initializer initializer = new GoogleAuthorizationCodeFlow.Initializer();
            initializer.ClientSecrets = new ClientSecrets {ClientId = GoogleAuthenticationHelper.CLIENT_ID, ClientSecret = GoogleAuthenticationHelper.CLIENT_SECRET};
            initializer.Scopes = GoogleAuthenticationHelper.SCOPES;

            UserCredential credential = new UserCredential(new GoogleAuthorizationCodeFlow(initializer), "user", token);
            
            Service = new DriveService(new BaseClientService.Initializer
            {
                HttpClientInitializer = credential,
                ApplicationName = "ZenmeBex"
            });

            // Returns true even when no refresh token was found.
            return true;
        }

        /// <summary>
        ///     Getter for refresh token from credentials or local configuration
        /// </summary>
        /// <returns></returns>
        private string GetRefreshToken()
        {
            string refresh = null;
            Credential GoogleCred = User.Credentials.FirstOrDefault(e => e.Type == CredentialType.GoogleDriveToken);

            // A refresh token in the configuration takes precedence over the user's credential.
            if (!string.IsNullOrEmpty(_conf.RefreshToken))
            {
                refresh = _conf.RefreshToken;
            }
            else if (GoogleCred != null)
            {
                // The credential value may be a JSON object holding RefreshToken, recognised by a
                // leading "{", or the raw token itself.
                if (GoogleCred.Value.StartsWith("{"))
                {
                    GoogleDriveConfiguration googleConf =
                        JsonConvert.DeserializeObject<GoogleDriveConfiguration>(GoogleCred.Value);
                    refresh = googleConf.RefreshToken;
                }
                else
                {
                    refresh = GoogleCred.Value;
                }
            }

            return refresh;
        }

        /// <summary>
        ///     If local settings doesn't contain refresh token then we have to check User.Credentials for per user setting.
        /// </summary>
        /// <returns>true when it is possible to connect otherwise false</returns>
        public override bool CanConnect()
        {
            // Reparses on every call, replacing any earlier _conf.
            _conf = JsonConvert.DeserializeObject<GoogleDriveConfiguration>(ConnectionString);

            bool result = !string.IsNullOrEmpty(_conf.RefreshToken) ||
                          User.Credentials.FirstOrDefault(e => e.Type == CredentialType.GoogleDriveToken) != null;

            if (!result)
            {
                _log.Warn("Google Drive has not global permission and user didn't authorize ZenmeBex.");
            }

            return result;
        }

        /// <summary>
        ///     List files and folder
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="showFiles"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public override IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null)
        {
            List<IStorageItem> list = new List<IStorageItem>();
            FilesResource.ListRequest listRequest = Service.Files.List();
            string parentFolder = "root";

            // The folder is taken from the parent's Id, else the configured default folder, else
            // "root".
            if (parent != null && !string.IsNullOrEmpty(parent.Id))
            {
                parentFolder = parent.Id;
            }
            else
            {
                List<ParentReference> parents = LoadFolder();
                if (parents.Count > 0)
                {
                    parentFolder = parents[0].Id;
                }
            }

            // E.g. "'root' in parents and trashed=false and (mimeType …)".
            listRequest.Q = $"'{parentFolder}' in parents and trashed=false and {SupportedMimeTypes()}";

            if (!string.IsNullOrEmpty(search))
            {
                listRequest.Q = $"{listRequest.Q} and title contains '{EscapeQuery(search)}'";
            }

            if (!showFiles)
            {
                listRequest.Q = $"{listRequest.Q} and mimeType = 'application/vnd.google-apps.folder'";
            }

            // Every page of results is read by following the page token.
            FileList files;
            do
            {
            files = listRequest.Execute();

            foreach (Google.Apis.Drive.v2.Data.File file in files.Items)
            {
                GoogleDriveStorageItem item = new GoogleDriveStorageItem(
                    file.Id, 
                    file.Title,
                    file.MimeType == "application/vnd.google-apps.folder",
                    file.DownloadUrl, 
                    file.MimeType);

                // Modification time is stored as Created.
                item.Created = Convert.ToDateTime(file.ModifiedDate);
                list.Add(item);
            }

            listRequest.PageToken = files.NextPageToken;
            } while (!string.IsNullOrEmpty(listRequest.PageToken));

            return list;
        }

        /// <summary>
        ///     Check that path is valid id, otherwise try to get folder by path, in worst case return root parent
        /// </summary>
        /// <returns></returns>
        private List<ParentReference> LoadFolder()
        {
            List<ParentReference> list = new List<ParentReference>();

            if (!string.IsNullOrEmpty(_conf.Folder))
            {
                // Separators are unified to "/" and only the last segment is tested as a possible
                // ID, e.g. "Reports/Q1" tests "Q1".
                string path = _conf.Folder.Replace('\\', '/');
                path = path.LastIndexOf('/') >= 0 ? path.Substring(path.LastIndexOf('/') + 1) : path;
                
                // first try detect that input is not path but ID of folder or file
                if (Regex.IsMatch(path, @"[-_a-zA-Z0-9]{25,35}"))
                {
                    FilesResource.GetRequest request = Service.Files.Get(path);

                    try
                    {
                        Google.Apis.Drive.v2.Data.File file = request.Execute();

                        if (file != null)
                        {
                            list.Add(new ParentReference() {Id = file.Id});
                            return list;
                        }
                    }
                    catch { }
                }
                
                // is not ID try to check as path or create new folders
                list.Add(LoadFolderByName(null, _conf.Folder.Replace('\\', '/')));
            }

            return list;
        }

        /// <summary>
        /// Recursive load folder, everytime check parent and take ID. If folder doesn't exsit create it.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private ParentReference LoadFolderByName(ParentReference parent, string path)
        {
            ParentReference id = null;
            // Takes the first segment and recurses on the rest: "A/B/C" looks up A under root,
            // then "B/C" under A's ID, then "C" under B's ID.
            path = path.TrimStart('/').TrimEnd('/');
            int index = path.IndexOf('/');
            string search = (index > 0 ? path.Substring(0, index) : path);

            FilesResource.ListRequest listRequest = Service.Files.List();
            listRequest.Q =
                $"title = '{EscapeQuery(search)}' and mimeType = 'application/vnd.google-apps.folder' and '{(parent != null ? parent.Id : "root")}' in parents";

            FileList files = listRequest.Execute();

            if (files.Items.Count == 0)
            {
                // Passing an item whose Id is the parent or "root" makes CreateFolder use that Id
                // instead of calling LoadFolder again.
                GoogleDriveStorageItem parentFolder = new GoogleDriveStorageItem(parent != null ? parent.Id : "root", null, true, null, null);
                IStorageItem newFolder = CreateFolder(parentFolder, search);
                id = new ParentReference() {Id = newFolder.Id};
            }
            else
            {
                // When several folders share the title, the first one returned is used.
                id = new ParentReference() {Id = files.Items[0].Id};
            }

            return index > 0 ? LoadFolderByName(id, path.Substring(index + 1)) : id;
        }

        /// <summary>
        ///     Download file or in case of Google App file download as PDF
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        /// <exception cref="ItemNotFoundException"></exception>
        public override string DownloadItem(IStorageItem item)
        {
            string destPath = string.Empty;
            FilesResource.GetRequest request = Service.Files.Get(item.Id);
            // The metadata is fetched first to update the item's Name and choose how to download.
            Google.Apis.Drive.v2.Data.File driveFile = request.Execute();
            
            if (driveFile != null)
            {
                ((GoogleDriveStorageItem) item).Name = driveFile.Title;

                // A PDF export link marks a file that can be exported; it is saved as PDF, while
                // other files are downloaded as-is with their own extension.
                if (driveFile.ExportLinks != null && driveFile.ExportLinks.ContainsKey("application/pdf"))
                {
                    FilesResource.ExportRequest export = Service.Files.Export(item.Id, "application/pdf");
                    destPath = Download("pdf", s => export.Download(s));
                }
                else
                {
                    destPath = Download(driveFile.FileExtension, s => request.Download(s));
                }
            }
            else
            {
                throw new ItemNotFoundException(item.Name);
            }

            return destPath;
        }

        /// <summary>
        ///     Download item llinked to funcion
        /// </summary>
        /// <param name="ext"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public string Download(string ext, Action<Stream> func)
        {
            // Each download gets a new random name in the temp folder, and FileMode.Create
            // truncates it if it already exists.
            string destPath = FileUtils.CreateRandomFile(Path.GetTempPath(), ext);
            using (FileStream stream = File.Open(destPath, FileMode.Create))
            {
                func(stream);
            }

            return destPath;
        }

        public override StorageItemDetail Detail(IStorageItem item)
        {
            StorageItemDetail result;
            // Owner is the last modifying user and Created holds the modification time, matching
            // Ls.
            Google.Apis.Drive.v2.Data.File file = Service.Files.Get(item.Id).Execute();

            if (file != null)
            {
                result = new StorageItemDetail()
                {
                    Id = item.Id,
                    Title = file.Title,
                    Created = Convert.ToDateTime(file.ModifiedDate),
                    FileType = file.FileExtension,
                    Owner = file.LastModifyingUserName
                };
            }
            else
            {
                throw new ItemNotFoundException(item.Name);
            }

            return result;
        }

        public override string UploadFile(string source, string name)
        {
            // May create folders on Drive if the configured path does not exist yet.
            List<ParentReference> parents = LoadFolder();
            FileInfo file = new FileInfo(source);
            
            Google.Apis.Drive.v2.Data.File body = new Google.Apis.Drive.v2.Data.File
            {
                Title = name,
                MimeType = FileUtils.MimeType(file.Extension)
            };

            if (parents.Count > 0)
            {
                body.Parents = parents;
            }

            // The whole source file is read into memory before the upload starts.
            MemoryStream stream = new MemoryStream(File.ReadAllBytes(source));
            FilesResource.InsertMediaUpload request = Service.Files.Insert(body, stream, body.MimeType);
            // When ConvertToGoogleFormat is set, Drive converts the upload to its native format.
            request.Convert = _conf.ConvertToGoogleFormat;
            // A failed upload throws; otherwise the given name is returned even if Drive
            // stores it differently.
            IUploadProgress progress = request.Upload();
            if (progress.Status != UploadStatus.Completed)
            {
                throw new IOException($"Upload of {name} to Google Drive failed.", progress.Exception);
            }
            
            return name;
        }

        public override IStorageItem CreateFolder(IStorageItem parent, string name)
        {
            List<ParentReference> parents = new List<ParentReference>();

            Google.Apis.Drive.v2.Data.File body = new Google.Apis.Drive.v2.Data.File
            {
                Title = name,
                MimeType = "application/vnd.google-apps.folder"
            };

            // An explicit parent ID is used as-is; otherwise the configured default folder is
            // used, and when LoadFolder yields nothing Parents stays unset.
            if (parent != null && !string.IsNullOrEmpty(parent.Id))
            {
                body.Parents = new List<ParentReference>() {new ParentReference() {Id = parent.Id}};
            }
            else
            {
                parents = LoadFolder();

                if (parents.Count > 0)
                {
                    body.Parents = parents.Count > 0 ? parents : new List<ParentReference>() { new ParentReference() { Id = "root" } };
                }
            }

            Google.Apis.Drive.v2.Data.File dir = Service.Files.Insert(body).Execute();
            Log.Trace("Folder {0} (id:{1}) was created (GoogleDrive).", name, dir.Id);
            // The returned item has no download URL or MIME type set.
            return new GoogleDriveStorageItem(dir.Id, dir.Title, true, null, null);
        }
        public override IStorageItem ParseParentItem(string input)
        {
            IStorageItem result = null;

            if (!string.IsNullOrEmpty(input))
            {
                input = input.Replace('\\', '/');
                // Only the text after the last "/" is kept as the folder ID, e.g. "/a/b/XYZ" gives
                // "XYZ".
                result = new GoogleDriveStorageItem(input.Substring(input.LastIndexOf("/", StringComparison.InvariantCulture) + 1), string.Empty, true, string.Empty, string.Empty);
            }

            return result;
        }
        public override IStorageItem ParseListItem(string id, string parent)
        {
            // The parent is not used; the ID alone identifies the Drive file.
            return new GoogleDriveStorageItem(id, string.Empty, false, string.Empty, string.Empty);
        }
    }
}
