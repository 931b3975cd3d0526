/*
 * Implements IStorage over Google Drive through the Drive v2 API, using a GoogleDriveDelivery
 * built from the connection string and user. The delivery supplies the connection checks, the
 * authenticated service and the configured start folder. Ls lists a folder's non-trashed files of
 * supported types across all result pages. DownloadItem fetches metadata, streams the content
 * through DownloadFile (as a PDF export when one exists) and saves it to a temp file. Detail maps
 * the metadata to a StorageItemDetail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Google.Apis.Authentication;
using Google.Apis.Drive.v2.Data;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.ScanBackend.Deliveries;

namespace ZenmeBex.Ipp.Storage
{
    public class GoogleDriveStorage : IStorage
    {
        private readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static, so the query clause is built on first use and shared by every instance.
        /// </summary>
        private static string _mimeTypes = string.Empty;

        private readonly GoogleDriveDelivery _gd;

        public GoogleDriveStorage(string conf, User user)
        {
            _gd = new GoogleDriveDelivery
            {
                ConnectionString = conf,
                User = user
            };
        }

        private string SupportedMimeTypes()
        {
            if (string.IsNullOrEmpty(_mimeTypes))
            {
                // Key is a MIME type or prefix and value is the Drive query operator, so
                // {"image/", "contains"} becomes mimeType contains 'image/'. Keys must differ, or
                // the initializer throws. The terms are joined with " or " and wrapped in
                // parentheses so they can be and-ed into a larger query.
                var mimeTypes = new Dictionary<string, string>
                {
                    {"application/vnd.google-apps.", "contains"},
                    {"application/vnd.openxmlformats-officedocument", "contains"},
                    {"image/", "contains"},
                    {FileUtils.MimeType(".pdf"), "="},
                    {FileUtils.MimeType(".doc"), "="},
                    {FileUtils.MimeType(".xls"), "="},
                    {FileUtils.MimeType(".ppt"), "="}
                };
                _mimeTypes = string.Format("({0})", string.Join(" or ", mimeTypes.Select(e => string.Format("mimeType {0} '{1}'", e.Value, e.Key))));
            }
            return _mimeTypes;
        }

        public bool PrepareConnection()
        {
            return _gd.CreateDelivery();
        }

        public bool CanConnect()
        {
            return _gd.CanDeliver();
        }

        public IList<IStorageItem> Ls(IStorageItem parent = null, string search = null)
        {
            var items = new List<IStorageItem>();
            var request = _gd.Service.Files.List();
            String folder = "root";
            // A parent with an id wins; otherwise the first folder from the delivery's LoadFolder
            // is used; with neither, Drive's "root" alias is used.
            if (parent != null && !string.IsNullOrEmpty(parent.Id))
            {
                folder = parent.Id;
            }
            else
            {
                var parents = _gd.LoadFolder();
                if (parents.Count > 0)
                {
                    folder = parents[0].Id;
                }
            }
            // For folder id abc this gives "'abc' in parents and trashed=false and (mimeType
            // contains ... or ...)". Folders pass the type filter because their type starts with
            // application/vnd.google-apps.
            request.Q = string.Format("'{0}' in parents and trashed=false and {1}", folder, SupportedMimeTypes());
            if (!string.IsNullOrEmpty(search))
            {
                // Backslashes are doubled before quotes are escaped, so the backslash added for a
                // quote is not doubled again; O'Neil becomes O\'Neil inside the quoted title.
                request.Q = string.Format("{0} and title contains '{1}'", request.Q, search.Replace("\\", "\\\\").Replace("'", "\\'"));
            }
            // Every page of results is read by following the page token.
            do
            {
                var list = request.Fetch();
                foreach (var file in list.Items)
                {
                    // Folder status comes from the folder MIME type, and the modification date
                    // becomes Created.
                    items.Add(new GoogleDriveStorageItem(file.Id, file.Title, file.MimeType == "application/vnd.google-apps.folder", file.DownloadUrl, file.MimeType) { Created = Convert.ToDateTime(file.ModifiedDate) } as IStorageItem);
                }
                request.PageToken = list.NextPageToken;
            } while (!string.IsNullOrEmpty(request.PageToken));
            return items;
        }

        /// <summary>
        /// Throws ItemNotFoundException only when the metadata fetch returns null, and returns an
        /// empty string when DownloadFile gives no stream. Sets the item's Name to the Drive title,
        /// so the item must be a GoogleDriveStorageItem or the cast throws.
        /// </summary>
        public string DownloadItem(IStorageItem item)
        {
            var path = String.Empty;
            var file = _gd.Service.Files.Get(item.Id).Fetch();
            if (file != null)
            {
                ((GoogleDriveStorageItem)item).Name = file.Title;
                var stream = DownloadFile(_gd.Service.Authenticator, file);
                if (stream != null)
                {
                    // The file gets a new random name in the temp folder with the extension from
                    // Drive metadata; nothing here deletes it.
                    path = FileUtils.CreateRandomFile(Path.GetTempPath(), file.FileExtension);
                    using (FileStream file2 = System.IO.File.Open(path, FileMode.Create))
                    {
                        // Copies in blocks of 0x40000 bytes (256 KiB) before the source stream is
                        // closed.
                        stream.CopyTo(file2, 0x40000);
                    }
                    stream.Close();
                }
            }
            else
            {
                throw new ItemNotFoundException(item.Name);
            }
            return path;
        }

        /// <summary>
        /// Like DownloadItem, a null metadata result throws ItemNotFoundException; Owner is the
        /// name of the last user who modified the file.
        /// </summary>
        public StorageItemDetail Detail(IStorageItem item)
        {
            StorageItemDetail detail;
            var file = _gd.Service.Files.Get(item.Id).Fetch();
            if (file != null)
            {
                detail = new StorageItemDetail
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
            return detail;
        }

        /// <summary>
        /// Prefers the file's PDF export link and otherwise uses DownloadUrl; with neither, it
        /// returns null. A failing HTTP status usually raises WebException from GetResponse, which
        /// is logged like any exception and turned into null, so callers must check for null.
        /// </summary>
        public Stream DownloadFile(IAuthenticator authenticator, Google.Apis.Drive.v2.Data.File file)
        {
            string downloadUrl = file.DownloadUrl;
            if (file.ExportLinks != null && file.ExportLinks.ContainsKey("application/pdf"))
            {
                downloadUrl = file.ExportLinks["application/pdf"];
            }
            if (!String.IsNullOrEmpty(downloadUrl))
            {
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(new Uri(downloadUrl));
                    // The raw HttpWebRequest does not go through the Drive client, so the
                    // service's authenticator adds the credentials.
                    authenticator.ApplyAuthenticationToRequest(request);
                    var response = (HttpWebResponse)request.GetResponse();
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        return response.GetResponseStream();
                    }
                    _log.Error("An error occurred: {0}", response.StatusDescription);
                    return null;
                }
                catch (Exception e)
                {
                    _log.Error("An error occurred: {0}", e.Message);
                    return null;
                }
            }
            return null;
        }

        public void Disconnect()
        {
            _gd.FinishDelivery();
        }
    }

    /// <summary>
    /// Name falls back to "unknown" when Drive gives no title; Name stays settable so DownloadItem
    /// can refresh it.
    /// </summary>
    public class GoogleDriveStorageItem : IStorageItem
    {
        public string Id { get; private set; }

        public string Name { get; set; }

        public bool IsDirectory { get; private set; }

        public string Url { get; private set; }

        public string MimeType { get; set; }

        public DateTime Created { get; set; }

        public GoogleDriveStorageItem(string id, string name, bool isDir, string url, string mimeType)
        {
            Id = id;
            Name = name ?? "unknown";
            IsDirectory = isDir;
            Url = url;
            MimeType = mimeType;
        }
    }

    /// <summary>
    /// In these storages the message is the item's name, or "Null or directory" from LocalStorage.
    /// </summary>
    public class ItemNotFoundException : Exception
    {
        public ItemNotFoundException(string message) : base(message)
        {
        }
    }
}
