/*
 * Lists, inspects, downloads and uploads files and creates folders on a WebDAV server. CanConnect
 * must be called before PrepareConnection, because it deserializes _conf from the JSON connection
 * string and PrepareConnection reads _conf.Server to build _client. Item Ids are paths relative to
 * the configured Path. Most requests prefix them with "/Path/" and collapse double slashes. Each
 * call blocks on the asynchronous client through .Result, and unsuccessful responses give null or
 * empty results rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Configuration;
using WebDav;
using System.Net;

namespace ZenmeBex.Storage
{
    public class WebDAVStorage : BaseStorage
    {
        private IWebDavClient _client;
        private FtpConfiguration _conf;

        public WebDAVStorage(string connection, User user)
            : base(connection, user)
        {
        }

        public override bool CanConnect()
        {
            _conf = JsonConvert.DeserializeObject<FtpConfiguration>(ConnectionString);

            // Only Server is required here; login and password are optional and checked in
            // PrepareConnection.
            bool result = !string.IsNullOrEmpty(_conf.Server);

            if (!result)
            {
                Log.Warn("WebDAV Server is not configured correctly.");
            }

            return result;
        }

        public override IStorageItem CreateFolder(IStorageItem parent, string name)
        {
            // Without a parent, the folder is created at name directly under the configured root.
            string path = parent != null ? string.Format("{0}/{1}", parent.Id, name) : name;
            // Example: Path "docs", parent Id "a", name "b" gives path "a/b" and request
            // "/docs/a/b"; the returned item keeps Id "a/b".
            string requestPath = string.Format("/{0}/{1}", _conf.Path, path).Replace("//", "/");
            var result = _client.Mkcol(requestPath).Result;
            if (result.IsSuccessful)
            {
                return new BaseStorageItem()
                {
                    Id = path,
                    Name = name,
                    IsDirectory = true
                };
            }

            return null;
        }

        public override StorageItemDetail Detail(IStorageItem item)
        {
            StorageItemDetail result = new StorageItemDetail();

            var response = _client.Propfind(string.Format("/{0}/{1}", _conf.Path, item.Id).Replace("//", "/")).Result;
            // Propfind returns the requested resource first, so its details come from that entry.
            if (response.IsSuccessful && response.Resources.Count > 0)
            {
                var resource = response.Resources.First();
                if (resource.LastModifiedDate.HasValue)
                {
                    // The server's last-modified date is what gets reported as Created.
                    result.Created = resource.LastModifiedDate.Value;
                }
                result.Title = resource.DisplayName;
                // Id is set to the display name, not the full relative path passed in.
                result.Id = resource.DisplayName;
            }

            return result;
        }

        public override string DownloadItem(IStorageItem item)
        {
            bool success = false;
            // The temp file is named after the last segment of the Id, so downloading two items
            // with the same name reuses one file.
            string tempfile = Path.Combine(Path.GetTempPath(), Path.GetFileName(item.Id));
            using (var _fs = File.Create(tempfile))
            {
                string requestPath = string.Format("/{0}/{1}", _conf.Path, item.Id).Replace("//", "/");
                var response = _client.GetRawFile(requestPath).Result;
                if (response.IsSuccessful)
                {
                    response.Stream.CopyTo(_fs);
                }
                // On failure the created temp file stays on disk empty, but null is returned.
                success = response.IsSuccessful;
            }

            return success ? tempfile : null;
        }

        public override IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null)
        {
            IList<IStorageItem> result = new List<IStorageItem>();
            string requestPath = string.Format("/{0}", _conf.Path);
            if (parent != null)
            {
                requestPath = string.Format("{0}/{1}", requestPath, parent.Id);
            }
            requestPath = requestPath.Replace("//", "/");

            var response = _client.Propfind(requestPath).Result;
            if (response.IsSuccessful)
            {
                var resources = new List<WebDavResource>(response.Resources);
                // A collection listing includes the collection itself as its first entry, which is
                // dropped here so only children remain.
                if (resources.Count >= 1 && resources[0].IsCollection)
                {
                    resources = resources.Skip(1).ToList();
                }
                foreach (var resource in resources)
                {
                    // only directories or supported files
                    if (resource.IsCollection || (showFiles && IsSupported(resource.DisplayName)))
                    {
                        // filter searchparameter
                        if (string.IsNullOrEmpty(search) || resource.DisplayName.IndexOf(search, StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            BaseStorageItem item = new BaseStorageItem()
                            {
                                Id = resource.DisplayName,
                                Name = resource.DisplayName,
                                IsDirectory = resource.IsCollection
                            };

                            if (resource.LastModifiedDate.HasValue)
                            {
                                item.Created = resource.LastModifiedDate.Value;
                            }

                            result.Add(item);
                        }
                    }
                }
            }

            return result;
        }

        private bool IsSupported(string name)
        {
            // Example: "report.PDF" yields ".PDF"; a name with no dot is passed whole as its own
            // extension.
            string extension = name.LastIndexOf(".") >= 0 ? name.Substring(name.LastIndexOf(".")) : name;
            return IsExtensionSupported(extension);
        }

        public override IStorageItem ParseListItem(string id, string parent)
        {
            return new BaseStorageItem()
            {
                Id = string.Format("{0}/{1}", parent != null ? parent.Substring(1).Replace("\\", "/") : string.Empty, id).Replace("//", "/").TrimStart(new char[] { '/' }),
                Name = id
            };
        }

        public override IStorageItem ParseParentItem(string input)
        {
            IStorageItem result = null;
            if (!string.IsNullOrEmpty(input))
            {
                // Uses the same normalisation as ParseListItem; null or empty input yields null,
                // meaning the root.
                result = new BaseStorageItem()
                {
                    Id = input.Substring(1).Replace("\\", "/").TrimStart(new char[] { '/' })
                };
            }
            return result;
        }

        public override bool PrepareConnection()
        {
            var settings = new WebDavClientParams
            {
                BaseAddress = new Uri(_conf.Server)
            };
            // Credentials are attached only when both login and password are present.
            if (!string.IsNullOrEmpty(_conf.Login) && !string.IsNullOrEmpty(_conf.Password))
            {
                settings.Credentials = new NetworkCredential(_conf.Login, _conf.Password);
            }
            _client = new WebDavClient(settings);
            return true;
        }

        public override string UploadFile(string source, string name)
        {
            // Unlike the other requests this path is neither prefixed with a slash nor collapsed.
            string filename = string.IsNullOrEmpty(_conf.Path) ? name : string.Format("{0}/{1}", _conf.Path, name);
            WebDavResponse response;
            using (var stream = File.OpenRead(source))
            {
                response = _client.PutFile(filename, stream).Result;
            }
            if (response.IsSuccessful)
            {
                // The bare name is returned, not the full remote path.
                return name;
            }
            Log.Warn("Unable to upload file {0} ({1}).", filename, response.StatusCode);
            return null;
        }
    }
}
