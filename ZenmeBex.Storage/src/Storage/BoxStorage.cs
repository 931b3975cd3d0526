/*
 * Implements BaseStorage on Box. It reads Box OAuth tokens from the destination's connection
 * string or, failing that, from the user's BoxToken credential, then builds a BoxClient and lists,
 * creates, downloads and uploads items under a configured folder path. CanConnect must run before
 * PrepareConnection, because it fills the Configuration that the session is built from. Folder
 * paths are resolved from the root id "0" by LoadFolder, which creates any missing folders. Async
 * Box calls are waited on synchronously, and tokens that Box refreshes are sent to the service at
 * _url.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Box.V2;
using Box.V2.Auth;
using Box.V2.Config;
using Box.V2.Exceptions;
using Box.V2.Models;
using Box.V2.Utility;
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Storage.Helpers;
using RestSharp;
using Method = RestSharp.Method;

namespace ZenmeBex.Storage
{
    public class BoxStorage : BaseStorage
    {
        /// <summary>
        /// Passed with ClientKey into the BoxConfig that PrepareConnection builds.
        /// </summary>
        private static readonly string ClientId = "YOUR_BOX_CLIENT_ID";
        private static readonly string ClientKey = "YOUR_BOX_CLIENT_SECRET";
        /// <summary>
        /// Base address of the service that stores refreshed tokens; when it is null or empty,
        /// SessionAuthenticated sends nothing.
        /// </summary>
        private string _url;

        public BoxConfiguration Configuration { get; private set; }

        public BoxClient Client { get; private set; }

        /// <summary>
        /// Id sent with refreshed tokens: the destination's id, or the user's id once CanConnect
        /// falls back to the user credential.
        /// </summary>
        public long DeliveryId { get; private set; }

        /// <summary>
        /// Tells the token endpoint which kind of record DeliveryId names; CanConnect switches it
        /// to "User".
        /// </summary>
        private string _entity = "Destination";

        public BoxStorage(string url, Destination destination, User user) : base(destination.ConnectionString, user)
        {
            _url = url;
            DeliveryId = destination.Id;
        }

        /// <summary>
        /// Blocking waits wrap Box errors in AggregateException, so the first BoxException inside
        /// is used; an exception that is itself a BoxException is checked directly. Only HTTP 409
        /// counts.
        /// </summary>
        private static bool IsConflict(Exception ex)
        {
            var box = (ex as AggregateException)?.Flatten().InnerExceptions.OfType<BoxException>().FirstOrDefault() ?? ex as BoxException;
            return box != null && box.StatusCode == HttpStatusCode.Conflict;
        }

        /// <summary>
        /// Matching is case-insensitive, and ".doc", ".ppt" and ".xls" are prefixes, so ".DOCX"
        /// becomes ".docx" and is accepted; the other types must match exactly.
        /// </summary>
        private bool IsSupported(string file)
        {
            var extension = Path.GetExtension(file).ToLower();
            return extension.StartsWith(".doc") || extension.StartsWith(".ppt") || extension.StartsWith(".xls")
                || extension == ".pdf" || extension == ".jpg" || extension == ".tif" || extension == ".tiff"
                || extension == ".png";
        }

        /// <summary>
        /// Needs Configuration from CanConnect. The session starts with a 3600-second lifetime, and
        /// the handler lets token refreshes be reported.
        /// </summary>
        public override bool PrepareConnection()
        {
            var config = new BoxConfig(ClientId, ClientKey, new Uri("http://localhost"));
            var session = new OAuthSession(Configuration.AccessToken, Configuration.RefreshToken, 3600, "bearer");
            Client = new BoxClient(config, session);
            Client.Auth.SessionAuthenticated += SessionAuthenticated;
            return true;
        }

        private void SessionAuthenticated(object sender, SessionAuthenticatedEventArgs e)
        {
            // Runs only when Box has issued a new refresh token, so the same tokens are not sent
            // again.
            if (Configuration.RefreshToken != e.Session.RefreshToken && !String.IsNullOrEmpty(_url))
            {
                var restClient = new RestClient(_url);
                var request = new RestRequest("OAuth/Box", Method.GET) { RequestFormat = DataFormat.Json };
                request.AddParameter("id", DeliveryId);
                request.AddParameter("entity", _entity);
                request.AddParameter("accessToken", e.Session.AccessToken);
                request.AddParameter("refreshToken", e.Session.RefreshToken);

                var response = restClient.Execute<Preview>(request);
                // A failed update is only logged, so the refreshed tokens may not reach the
                // service.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    Log.Warn("Cannot update Box tokens for {0} {1}!", _entity, DeliveryId);
                }
            }
        }

        public override bool CanConnect()
        {
            Configuration = JsonConvert.DeserializeObject<BoxConfiguration>(ConnectionString);
            if (!Configuration.IsAuthorized())
            {
                // Falls back to the user's own Box authorization but keeps the destination's Path,
                // and switches the token-update target to the user.
                var credential = User.Credentials.FirstOrDefault(e => e.Type == CredentialType.BoxToken);
                if (credential != null && !string.IsNullOrEmpty(credential.Value))
                {
                    var config = JsonConvert.DeserializeObject<BoxConfiguration>(credential.Value);
                    config.Path = Configuration.Path;
                    Configuration = config;
                    _entity = "User";
                    DeliveryId = User.Id;
                }
            }

            if (!Configuration.IsAuthorized())
            {
                Log.Warn("Box has not global permission and user didn't authorize ZenmeBex.");
            }
            return Configuration.IsAuthorized();
        }

        public override IStorageItem CreateFolder(IStorageItem parent, string name)
        {
            var parentId = "0";
            if (parent != null && !String.IsNullOrEmpty(parent.Id))
            {
                parentId = parent.Id;
            }
            else
            {
                // With no parent id, the configured path is resolved from the root and created
                // where missing.
                parentId = LoadFolder("0", Configuration.Path);
            }

            var folder = CreateFolder(parentId, name);
            Log.Trace("Folder {0} (id:{1}) was created (Box).", folder.Name, folder.Id);
            // The constructor's first argument becomes Id and its second becomes Path, so Path
            // holds the folder name here.
            return new DropBoxItem(folder.Id, folder.Name)
            {
                Name = folder.Name
            };
        }

        /// <summary>
        /// Blocks until Box creates a folder called name under the folder with this id.
        /// </summary>
        public BoxFolder CreateFolder(string id, string name)
        {
            return AsyncHelpers.RunSync(() => Client.FoldersManager.CreateAsync(new BoxFolderRequest
            {
                Name = name,
                Parent = new BoxRequestEntity {Id = id}
            }));
        }

        public override IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null)
        {
            var fileWithoutSearch = String.IsNullOrEmpty(search);
            var files = new List<IStorageItem>();
            var parentId = "0";

            if (parent != null && !String.IsNullOrEmpty(parent.Id))
            {
                parentId = parent.Id;
            }
            else
            {
                parentId = LoadFolder("0", Configuration.Path);
            }

            // Reads only the first 1000 entries of the folder.
            var gfii = Client.FoldersManager.GetFolderItemsAsync(parentId, 1000, 0);
            gfii.Wait();
            var folders = gfii.Result;

            foreach (var item in folders.Entries)
            {
                if (item.Type == "folder")
                {
                    // The search is a case-sensitive substring match; folders use their creation
                    // time and files their modification time, each falling back to the current
                    // time when Box gives none.
                    if (fileWithoutSearch || item.Name.Contains(search))
                    {
                        files.Add(new DropBoxItem(item.Id, item.Name)
                        {
                            Name = item.Name,
                            Created = item.CreatedAt ?? DateTime.Now,
                            IsDirectory = true
                        });
                    }
                }
                else if (showFiles)
                {
                    // Only file types accepted by IsSupported are listed; folders are never
                    // filtered by type.
                    if (IsSupported(item.Name))
                    {
                        if (fileWithoutSearch || item.Name.Contains(search))
                        {
                            files.Add(new DropBoxItem(item.Id, item.Name)
                            {
                                Name = item.Name,
                                Created = item.ModifiedAt ?? DateTime.Now,
                                IsDirectory = false
                            });
                        }
                    }
                }
            }

            return files;
        }


        /// <summary>
        /// Walks a slash path from folder id, one segment per recursive call, and returns the id of
        /// the last folder. For "Reports/Q1" from "0", it finds or creates "Reports" under the
        /// root, then recurses with "Q1".
        /// </summary>
        public string LoadFolder(string id, string path)
        {
            string result = id;
            path = path?.Replace('\\', '/');
            // If the path contains a slash and its last segment is 8 to 15 digits, as in
            // "Archive/12345678", that segment is taken as a folder id and returned directly when
            // Box finds it. A path with no slash skips this check, so recursive calls never make
            // it.
            if (!string.IsNullOrEmpty(path) && path.LastIndexOf('/') >= 0)
            {
                string lastDirId = path.Substring(path.LastIndexOf('/') + 1);
                if (Regex.IsMatch(lastDirId, "^\\d{8,15}$"))
                {
                    BoxFolder boxFolder = AsyncHelpers.RunSync(() => Client.FoldersManager.GetInformationAsync(lastDirId));
                    if (boxFolder != null)
                    {
                        return boxFolder.Id;
                    }
                }
            }

            path = path?.TrimStart('/');
            if (!String.IsNullOrEmpty(path))
            {
                var first = path.IndexOf('/');
                var name = first > 0 ? path.Substring(0, first) : path;
                var others = first > 0 ? path.Substring(first + 1) : null;

                // Vyhledáme adresar a vratime jeho Id

                var childSet = AsyncHelpers.RunSync(() => Client.FoldersManager.GetFolderItemsAsync(id, 500, 0));

                // Names are compared exactly, and only the first 500 children are searched, so a
                // folder beyond them is created again.
                var folder = childSet.Entries.FirstOrDefault(e => e.Name == name);
                if (folder == null)
                {
                    folder = CreateFolder(id, name);
                }

                // When no segment is left, others is null and the recursion returns folder.Id.
                result = LoadFolder(folder.Id, others);
            }

            return result;
        }

        public override string DownloadItem(IStorageItem item)
        {
            var dropboxItem = (DropBoxItem)item;
            // Saved under the item's name in the temp directory, replacing any file already there;
            // throws if the item is not a DropBoxItem.
            string destination = Path.Combine(Path.GetTempPath(), dropboxItem.Name);
            using (var file = File.Open(destination, FileMode.Create))
            {
                var tgs = Client.FilesManager.DownloadStreamAsync(dropboxItem.Id);
                tgs.Wait();
                tgs.Result.CopyTo(file);
            }

            return destination;
        }

        public override StorageItemDetail Detail(IStorageItem item)
        {
            var ffi = Client.FilesManager.GetInformationAsync(item.Id);
            ffi.Wait();

            var file = ffi.Result;
            var result = new StorageItemDetail
            {
                Id = file.Id,
                Created = file.ModifiedAt.Value,
                Title = file.Name,
                FileType = Path.GetExtension(file.Name)
            };
            return result;
        }

        public override string UploadFile(string path, string filename)
        {
            // Uploads go to the root unless a path is configured.
            string parentId = "0";
            if (!string.IsNullOrEmpty(Configuration.Path))
            {
                parentId = LoadFolder("0", Configuration.Path);
            }

            using (FileStream stream = new FileStream(path, FileMode.Open))
            {
                bool rename = true;
                // A preflight name conflict leads to a rename, so "a.pdf" becomes
                // "a_1.pdf", then "a_1_1.pdf". Other preflight failures are thrown to the caller.
                do
                {
                    var check = new BoxPreflightCheckRequest { Name = filename, Parent = new BoxRequestEntity { Id = parentId } };
                    try
                    {
                        AsyncHelpers.RunSync(() => Client.FilesManager.PreflightCheck(check));
                        rename = false;
                    }
                    catch (Exception ex) when (IsConflict(ex))
                    {
                        filename = $"{Path.GetFileNameWithoutExtension(filename)}_1{Path.GetExtension(filename)}";
                    }
                }
                while (rename);

                var req = new BoxFileRequest
                {
                    Name = filename,
                    Parent = new BoxRequestEntity { Id = parentId }
                };

                var file = AsyncHelpers.RunSync(() => Client.FilesManager.UploadAsync(req, stream, null, null, null, true));

                Log.Trace("New file {0} with id {1} was created in folder {2}", file.Name, file.Id, parentId);
            }

            // Returns the name actually used, which may differ from filename after conflict
            // renames.
            return filename;
        }

        /// <summary>
        /// Uses the last path segment as the item id: "Docs/123" gives Id "123". Input with no
        /// slash is used whole, and null or empty input gives null.
        /// </summary>
        public override IStorageItem ParseParentItem(string input)
        {
            IStorageItem folder = null;
            if (!String.IsNullOrEmpty(input))
            {
                input = input.Replace('\\', '/');
                folder = new DropBoxItem(input.Substring(input.LastIndexOf("/", StringComparison.InvariantCulture) + 1),
                    string.Empty);
            }

            return folder;
        }

        public override IStorageItem ParseListItem(string id, string parent)
        {
            // The parent is ignored; only the id is kept.
            return new DropBoxItem(id, string.Empty);
        }
    }
}
