/*
 * Implements IStorage over OneDrive through the SDK client held by a OneDriveDelivery, built with
 * a business flag, the connection string and the user. Each public IStorage call blocks on a
 * private or public async method through AsyncHelpers.RunSync. Ls resolves a folder id, either
 * from the configured base path or from the parent's id, then filters that folder's children by
 * type and by name. DownloadItem saves the content under the item's name in the temp folder, and
 * Detail maps item metadata.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.OneDrive.Sdk;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.ScanBackend.Deliveries;

namespace ZenmeBex.Ipp.Storage
{
    /// <summary>
    /// OneDrive item
    /// </summary>
    public class OneDriveItem : IStorageItem
    {
        /// <summary>
        /// Created stays at DateTime.MinValue when no time is given; .DateTime keeps the clock time
        /// and drops the offset.
        /// </summary>
        public OneDriveItem(string id, string name, bool isDir, DateTimeOffset? created)
        {
            Id = id;
            Name = name;
            IsDirectory = isDir;
            if (created.HasValue)
            {
                Created = created.Value.DateTime;
            }
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public bool IsDirectory { get; set; }

        public DateTime Created { get; set; }
    }

    public class OneDriveStorage : IStorage
    {
        private readonly OneDriveDelivery _onedrive;

        public OneDriveStorage(string conf, User user, bool business)
        {
            _onedrive = new OneDriveDelivery(business)
            {
                ConnectionString = conf,
                User = user
            };
        }

        private string BasePath()
        {
            // Empty when no path is configured, which makes Ls start at the drive root.
            return _onedrive.Config.Path ?? string.Empty;
        }

        private bool IsSupported(Item file)
        {
            // FileInfo only parses the name here. Folders always pass, and files are judged by
            // extension as in LocalStorage, so .doc, .ppt and .xls prefixes also admit e.g. .docx.
            string ext = new FileInfo(file.Name).Extension.ToLower();
            return file.Folder != null || ext.StartsWith(".doc") || ext.StartsWith(".ppt") || ext.StartsWith(".xls") ||
                   ext == ".pdf" || ext == ".jpg" || ext == ".tif" || ext == ".tiff" || ext == ".png";
        }

        public bool PrepareConnection()
        {
            return _onedrive.CreateDelivery();
        }

        public bool CanConnect()
        {
            return _onedrive.CanDeliver();
        }

        public IList<IStorageItem> Ls(IStorageItem parent = null, string search = null)
        {
            // Blocks the calling thread until the async listing completes.
            return AsyncHelpers.RunSync(() => LsAsync(parent, search));
        }

        /// <summary>
        /// Get all items
        /// </summary>
        private async Task<IList<IStorageItem>> LsAsync(IStorageItem parent, string search)
        {
            bool notSearch = string.IsNullOrEmpty(search);
            var result = new List<IStorageItem>();

            string id;
            // A path is built only when the parent has no id: no parent lists the base folder
            // itself, while a parent with only a name is looked up under the base path.
            if (parent == null || string.IsNullOrEmpty(parent.Id))
            {
                var basePath = BasePath();
                var name = parent != null ? parent.Name : string.Empty;
                // Base "Scans" with name "A" gives "Scans/A"; base "Scans" with no parent gives
                // "Scans/", trimmed to "Scans"; no base and no parent gives "", which becomes "/"
                // for the drive root.
                var path = string.IsNullOrEmpty(basePath) ? name : string.Format("{0}/{1}", basePath, name);
                if (path.Length > 1 && path.EndsWith("/"))
                {
                    path = path.Substring(0, path.Length - 1);
                }
                else if (string.IsNullOrEmpty(path))
                {
                    path = "/";
                }

                var info = await _onedrive.Client.Drive.Root.ItemWithPath(path).Request().GetAsync();
                id = info.Id;
            }
            else
            {
                id = parent.Id;
            }

            var items = await _onedrive.Client.Drive.Items[id].Children.Request().GetAsync();

            foreach (var e in items)
            {
                if (!IsSupported(e)) continue;

                // Unsupported items are dropped first; the search is a case-sensitive substring
                // match on the name.
                if (notSearch || e.Name.Contains(search))
                {
                    result.Add(new OneDriveItem(e.Id, e.Name, e.Folder != null, e.LastModifiedDateTime));
                }
            }
            return result;
        }

        /// <summary>
        /// Download specific file
        /// </summary>
        public string DownloadItem(IStorageItem item)
        {
            return AsyncHelpers.RunSync(() => DownloadItemAsync(item));
        }

        private async Task<string> DownloadItemAsync(IStorageItem item)
        {
            // One request fetches the metadata for the file name and a second fetches the content
            // stream.
            var metadata = await _onedrive.Client.Drive.Items[item.Id].Request().GetAsync();
            var response = await _onedrive.Client.Drive.Items[item.Id].Content.Request().GetAsync();
            // FileMode.Create replaces a file of that name already in the temp folder.
            var result = Path.Combine(Path.GetTempPath(), metadata.Name);
            using (var file = new FileStream(result, FileMode.Create))
            {
                response.CopyTo(file);
            }
            return result;
        }

        public StorageItemDetail Detail(IStorageItem item)
        {
            return AsyncHelpers.RunSync(() => DetailAsync(item));
        }

        /// <summary>
        /// FileType here is a MIME type, whereas LocalStorage and Google Drive report an extension.
        /// </summary>
        public async Task<StorageItemDetail> DetailAsync(IStorageItem item)
        {
            var info = await _onedrive.Client.Drive.Items[item.Id].Request().GetAsync();
            // A missing modification time falls back to the current time. For a folder or an item
            // without a user, the file type or owner is left null.
            var result = new StorageItemDetail { Id = info.Id, Created = info.LastModifiedDateTime != null ? info.LastModifiedDateTime.Value.DateTime : DateTime.Now, Title = info.Name, FileType = info.File != null ? info.File.MimeType : null, Owner = info.LastModifiedBy != null && info.LastModifiedBy.User != null ? info.LastModifiedBy.User.DisplayName : null };
            return result;
        }

        public void Disconnect()
        {
            // Ends the delivery; the storage is not expected to be used again before another
            // PrepareConnection.
            _onedrive.FinishDelivery();
        }
    }
}
