/*
 * Wraps a OneDrive personal or business drive as a storage backend. CanConnect parses the
 * connection string into Config and must run first; PrepareConnection then builds Client from
 * Config or the user's stored token. The public synchronous methods (listing, download, detail,
 * upload, folder creation) block on async SDK calls through AsyncHelpers.RunSync and all use
 * Client. Folder lookups take either an item id or a path under the configured base path.
 */
using Microsoft.OneDrive.Sdk;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Storage.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace ZenmeBex.Storage
{
    public class OneDriveStorage : BaseStorage
    {
        /// <summary>
        /// Permission scope passed only when the personal-account client is built.
        /// </summary>
        private static readonly string[] Scopes = new[] {
        "onedrive.readwrite"            
        };

        /// <summary>
        /// Selects the business or personal credential type, client factory, item-id pattern and
        /// upload sequence.
        /// </summary>
        private bool Business { get; set; }

        public IOneDriveClient Client { get; set; }

        public OneDriveConfiguration Config { get; set; }

        public OneDriveStorage(string conf, User user, bool business)
            : base(conf, user)
        {
            Business = business;
        }

        /// <summary>
        /// Config.Path is used as given, so a missing path means the drive root.
        /// </summary>
        private string BasePath()
        {
            return Config.Path ?? "/";
        }

        /// <summary>
        /// Folders always pass. Files pass by lower-cased extension, where the ".doc", ".ppt" and
        /// ".xls" prefixes also admit longer forms such as ".docx" or ".xlsm".
        /// </summary>
        private bool IsSupported(Item file)
        {
            string extension = new FileInfo(file.Name).Extension.ToLower();
            return file.Folder != null || extension.StartsWith(".doc") || extension.StartsWith(".ppt") || extension.StartsWith(".xls") || extension == ".pdf" || extension == ".jpg" || extension == ".tif" || extension == ".tiff" || extension == ".png";
        }

        /// <summary>
        /// Needs Config from CanConnect. Returns false when no client could be built.
        /// </summary>
        public override bool PrepareConnection()
        {
            var type = Business ? CredentialType.OneDriveBusinessToken : CredentialType.OneDrivePersonalToken;
            var credential = User.Credentials.FirstOrDefault(e => e.Type == type);

            // For business drives without configured authorization, endpoint, resource and token
            // are copied from the JSON stored in the user's credential, which may make Config
            // authorized for the checks below.
            if (Business && !Config.IsAuthorized() && credential != null)
            {
                var conf = JsonConvert.DeserializeObject<OneDriveConfiguration>(credential.Value);
                Config.EndpointUri = conf.EndpointUri;
                Config.ResourceId = conf.ResourceId;
                Config.Token = conf.Token;
            }

            // An authorized Config wins; otherwise the stored credential value is used as the
            // token.
            var token = Config.IsAuthorized() ? Config.Token : credential.Value;

            Client = AsyncHelpers.RunSync( ()=> Business
                ? OneDriveBusinessHelper.GetBusinessClient(Config)
                : OneDriveClient.GetSilentlyAuthenticatedMicrosoftAccountClient("YOUR_CLIENT_ID", "https://login.live.com/oauth20_desktop.srf", Scopes, "YOUR_CLIENT_SECRET", token));

            return Client != null;
        }

        /// <summary>
        /// Also the step that loads Config, so it must run before PrepareConnection.
        /// </summary>
        public override bool CanConnect()
        {
            Config = JsonConvert.DeserializeObject<OneDriveConfiguration>(ConnectionString);
            var type = Business ? CredentialType.OneDriveBusinessToken : CredentialType.OneDrivePersonalToken;
            // Connection is possible with either a globally authorized Config or a user credential
            // of the matching type.
            var can = Config.IsAuthorized() || User.Credentials.Any(e => e.Type == type);

            if (!can)
            {
                Log.Warn("OneDrive has not global permission and user didn't authorize ZenmeBex.");
            }

            return can;
        }

        public override IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null)
        {
            return AsyncHelpers.RunSync(()=> LsAsync(parent, showFiles, search));
        }

        /// <summary>
        /// Filters on supported type, a case-sensitive name substring when search is given, and
        /// folders only when showFiles is false.
        /// </summary>
        private async Task<IList<IStorageItem>> LsAsync(IStorageItem parent, bool showFiles, string search)
        {
            bool notSearch = string.IsNullOrEmpty(search);
            List<IStorageItem> result = new List<IStorageItem>();
            string parentId;

            // Without an id the parent is resolved by path. With base path "/Docs" and parent name
            // "Scans" the path is "/Docs/Scans"; with base "/" and no parent, "//" trims to "" and
            // "/" is requested.
            if (parent == null || string.IsNullOrEmpty(parent.Id))
            {
                string basePath = BasePath();
                string parentName = parent != null ? parent.Name : string.Empty;

                var path = string.IsNullOrEmpty(basePath) ? parentName : string.Format("{0}/{1}", basePath, parentName);
                path = path.TrimEnd('/');

                var t = await Client.Drive.Root.ItemWithPath(string.IsNullOrEmpty(path) ? "/" : path).Request().GetAsync();

                parentId = t.Id;
            }
            else
            {
                parentId = parent.Id;
            }

            foreach (Item item in await GetAllChildren(parentId))
            {
                if (IsSupported(item))
                {
                    if (notSearch || item.Name.Contains(search))
                    {
                        if (showFiles || item.Folder != null)
                        {
                            result.Add(new OneDriveItem(item.Id, item.Name, item.Folder != null, item.LastModifiedDateTime));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Follows NextPageRequest until the service returns no further page, so every child is
        /// read, not just the first page.
        /// </summary>
        private async Task<List<Item>> GetAllChildren(string parentId)
        {
            var items = new List<Item>();
            var page = await Client.Drive.Items[parentId].Children.Request().GetAsync();

            while (page != null)
            {
                items.AddRange(page);
                page = page.NextPageRequest != null ? await page.NextPageRequest.GetAsync() : null;
            }

            return items;
        }

        public override string DownloadItem(IStorageItem item)
        {
            return AsyncHelpers.RunSync(()=> DownloadItemAsync(item));
        }

        /// <summary>
        /// Reads metadata first to get the file name, then streams the content into the temp folder
        /// under that name, overwriting an existing file. Returns the local path.
        /// </summary>
        private async Task<string> DownloadItemAsync(IStorageItem item)
        {
            var t = await Client.Drive.Items[item.Id].Request().GetAsync();

            var stream = await Client.Drive.Items[item.Id].Content.Request().GetAsync();

            string file = Path.Combine(Path.GetTempPath(), t.Name);

            using (FileStream fileStream = new FileStream(file, FileMode.Create))
            {
                stream.CopyTo(fileStream);
            }

            return file;
        }

        public override StorageItemDetail Detail(IStorageItem item)
        {
            return AsyncHelpers.RunSync(() => DetailAsync(item));
        }

        /// <summary>
        /// Created uses the last-modified time, falling back to the local current time, and Owner
        /// is the last modifier's display name.
        /// </summary>
        public async Task<StorageItemDetail> DetailAsync(IStorageItem item)
        {
            var t = await Client.Drive.Items[item.Id].Request().GetAsync();

            return new StorageItemDetail()
            {
                Id = t.Id,
                Created = t.LastModifiedDateTime?.DateTime ?? DateTime.Now,
                Title = t.Name,
                FileType = t.File?.MimeType,
                Owner = t.LastModifiedBy?.User?.DisplayName
            };
        }

        /// <summary>
        /// Uploads into the base path and blocks until done. Returns the given name, not anything
        /// from the service.
        /// </summary>
        public override string UploadFile(string source, string name)
        {
            AsyncHelpers.RunSync(()=> UploadFile(source, name, BasePath()));
            return name;
        }

        /// <summary>
        /// Returns null instead of throwing when either lookup fails, because the catch swallows
        /// all exceptions.
        /// </summary>
        private async Task<Item> LoadFolder(string folder)
        {
            Item result = null;

            // Backslashes become slashes and trailing slashes go, so "/" becomes "" and the key is
            // the last segment.
            folder = folder.Replace('\\', '/').TrimEnd('/');
            string key = folder;
            key = key.LastIndexOf('/') >= 0 ? key.Substring(key.LastIndexOf('/') + 1) : key;
            try
            {
                // Regex.IsMatch is unanchored, so any run of these characters of the given length
                // inside the key counts as an id and is tried with an id lookup before the path.
                string pattern = Business ? @"[A-Z0-9]{30,38}" : @"[A-Z0-9!]{20,28}";

                if (Regex.IsMatch(key, pattern))
                {
                    result = await Client.Drive.Items[key].Request().GetAsync();
                }

                if (result == null)
                {
                    // An empty folder means the root, requested as "/".
                    result = await Client.Drive.Root.ItemWithPath(string.IsNullOrEmpty(folder) ? "/" : folder).Request().GetAsync();
                }
            }
            catch
            {
                // ignored
            }

            return result;
        }

        private async Task UploadFile(string source, string name, string folder)
        {
            var directory = await LoadFolder(folder ?? "/");

            if (directory == null)
            {
                throw new DirectoryNotFoundException(string.Format("OneDrive folder {0} was not found.", folder ?? "/"));
            }

            // The local source is opened before any upload request and closed after the response.
            using (FileStream fileStream = new FileStream(source, FileMode.Open))
            {
                var entry = new Item()
                {
                    Name = name,
                    File = new Microsoft.OneDrive.Sdk.File()
                };

                Item response = null;

                // Business drives get an empty item created first, then its content is written.
                // Personal drives write content by name under the folder in one call.
                if (Business)
                {
                    var item = await Client.Drive.Items[directory.Id].Children.Request().AddAsync(entry);
                    response = await Client.Drive.Items[item.Id].Content.Request().PutAsync<Item>(fileStream);
                }
                else
                {
                    response = await Client.Drive.Items[directory.Id].ItemWithPath(name).Content.Request().PutAsync<Item>(fileStream);
                }

                Log.Trace("File {0} ({1} b) was uploaded to {2} (OneDrive).", response.Name, response.Size, directory.Id);
            }
        }

        public override IStorageItem CreateFolder(IStorageItem parent, string name)
        {
            // With no parent the folder goes under the drive root, not the base path.
            if (parent == null)
            {
                var root = AsyncHelpers.RunSync(() => LoadFolder("/"));

                parent = new OneDriveItem(root.Id, root.Name, true);
            }            

            var folder = new Item()
            {
                Name = name,
                Folder = new Folder()
            };

            var res = AsyncHelpers.RunSync(()=> Client.Drive.Items[parent.Id].Children.Request().AddAsync(folder));

            Log.Trace("Folder {0} (id:{1}) was created (OneDrive).", res.Name, res.Id);

            return new OneDriveItem(res.Id, res.Name, true, res.CreatedDateTime);
        }

        /// <summary>
        /// Keeps only the text after the last slash as the item id. "a\b\XYZ" gives id "XYZ", and
        /// input without a slash is used whole. Null or empty input gives null.
        /// </summary>
        public override IStorageItem ParseParentItem(string input)
        {
            IStorageItem result = null;

            if (!string.IsNullOrEmpty(input))
            {
                input = input.Replace('\\', '/');

                result = new OneDriveItem(input.Substring(input.LastIndexOf("/", StringComparison.InvariantCulture) + 1), string.Empty, true);
            }

            return result;
        }

        /// <summary>
        /// The parent argument is ignored; an id alone is enough to address a OneDrive item.
        /// </summary>
        public override IStorageItem ParseListItem(string id, string parent)
        {
            return new OneDriveItem(id, string.Empty, false);
        }
    }
}
