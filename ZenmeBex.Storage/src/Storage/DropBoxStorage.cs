/*
 * Adapts a Dropbox account to the BaseStorage contract, so items can be listed, downloaded,
 * inspected, uploaded and created under a configured base folder. CanConnect must run first
 * because it reads Configuration from ConnectionString. PrepareConnection then builds Client,
 * which every remote method uses. Each SDK task is waited on synchronously. Item paths are
 * normalized to forward slashes and resolved against the base folder by FullPath.
 */
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Storage.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace ZenmeBex.Storage
{
    public class DropBoxStorage : BaseStorage
    {
        /// <summary>
        /// Stays null until PrepareConnection has run.
        /// </summary>
        public Dropbox.Api.DropboxClient Client
        {
            get;
            private set;
        }
        /// <summary>
        /// Set by CanConnect; PrepareConnection and every path helper read it.
        /// </summary>
        public DropBoxConfiguration Configuration
        {
            get;
            private set;
        }

        public DropBoxStorage(string conf, User user) : base(conf, user)
        {
        }

        private bool IsSupported(Dropbox.Api.Files.FileMetadata file)
        {
            // Lower-casing lets "Report.PDF" match; a file without an extension yields an empty
            // string and is rejected.
            string extension = Path.GetExtension(file.Name).ToLower();
            // The StartsWith checks also accept variants such as ".docx" or ".xlsm"; the other
            // types must match exactly.
            return extension.StartsWith(".doc") || extension.StartsWith(".ppt") || extension.StartsWith(".xls") || extension == ".pdf" || extension == ".jpg" || extension == ".tif" || extension == ".tiff" || extension == ".png";
        }

        public override bool CanConnect()
        {
            Configuration = JsonConvert.DeserializeObject<DropBoxConfiguration>(ConnectionString);
            // True when the global configuration is authorized or the user holds a DropBox token
            // credential; PrepareConnection needs one of these to succeed.
            bool flag = Configuration.IsAuthorized() || this.User.Credentials.FirstOrDefault((Credential e) => e.Type == CredentialType.DropBoxToken) != null;
            if (!flag)
            {
                Log.Warn("DropBox has not global permission and user didn't authorize ZenmeBex.");
            }
            return flag;
        }
        private string BasePath()
        {
            // An empty result stands for the Dropbox root.
            return this.Configuration.Path.ToPath() ?? string.Empty;
        }

        /// <summary>
        /// A listed item's path (PathDisplay) already begins with the base folder; a parsed one lies under it.
        /// </summary>
        private string FullPath(string itemPath)
        {
            string basePath = BasePath().Replace('\\', '/');
            string path = itemPath.Replace('\\', '/');
            // Appending "/" to both sides stops "/Docs2/x" from counting as inside "/Docs"; with
            // base "/Docs", "/Docs/a" is kept as is while "a/b" becomes "/Docs" plus the ToPath
            // form of "a/b". The prefix test ignores case.
            return (path + "/").StartsWith(basePath + "/", StringComparison.OrdinalIgnoreCase) ? path : basePath + path.ToPath().Replace('\\', '/');
        }

        public override IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null)
        {
            // True when no search filter applies.
            bool flag = string.IsNullOrEmpty(search);
            List<IStorageItem> results = new List<IStorageItem>();
            string path = BasePath();
            if (parent != null)
            {
                path = FullPath(((DropBoxItem)parent).Path);
            }
            path = path.Replace('\\', '/');
            // Waiting blocks the calling thread until the listing arrives.
            var files = this.Client.Files.ListFolderAsync(path, false, false, false, false);
            files.Wait();
            foreach (Dropbox.Api.Files.Metadata file in files.Result.Entries)
            {
                // Folders are returned even when showFiles is false; the search match is a
                // case-sensitive substring test on the name.
                if (file.IsFolder && (flag || file.Name.Contains(search)))
                {
                    // Folders are given the current time as Created.
                    DropBoxItem folder = new DropBoxItem(file.Name, file.PathDisplay)
                    {
                        Name = file.Name,
                        Created = DateTime.Now,
                        IsDirectory = true
                    };
                    results.Add(folder);
                }
                else if (showFiles && file.IsFile)
                {
                    Dropbox.Api.Files.FileMetadata dbFile = file.AsFile;
                    // Unsupported file types are dropped even when no search is given.
                    if (this.IsSupported(dbFile) && (flag || file.Name.Contains(search)))
                    {
                        DropBoxItem item = new DropBoxItem(file.Name, file.PathDisplay)
                        {
                            Name = dbFile.Name,
                            Created = dbFile.ClientModified,
                            IsDirectory = false
                        };
                        results.Add(item);
                    }
                }
            }
            return results;
        }

        public override string DownloadItem(IStorageItem item)
        {
            DropBoxItem drop = (DropBoxItem)item;
            string path = FullPath(drop.Path);
            // The item's Name is overwritten with the last segment of its resolved path.
            drop.Name = Path.GetFileName(path);
            // Files with the same name share one temp location, and FileMode.Create truncates any
            // earlier download.
            string localPath = Path.Combine(Path.GetTempPath(), drop.Name);
            using (FileStream stream = File.Open(localPath, FileMode.Create))
            {
                Task<Dropbox.Api.Stone.IDownloadResponse<Dropbox.Api.Files.FileMetadata>> task = this.Client.Files.DownloadAsync(path, null);
                task.Wait();
                // The whole file is buffered in memory before it is written locally.
                Task<byte[]> streamTask = task.Result.GetContentAsByteArrayAsync();
                streamTask.Wait();
                byte[] buffer = streamTask.Result;
                stream.Write(buffer, 0, buffer.Length);
            }
            return localPath;
        }

        public override StorageItemDetail Detail(IStorageItem item)
        {
            string path = FullPath(((DropBoxItem)item).Path);
            Task<Dropbox.Api.Files.Metadata> info = this.Client.Files.GetMetadataAsync(path);
            info.Wait();
            // The result is read as file metadata, so the item is expected to be a file.
            Dropbox.Api.Files.FileMetadata fileinfo = info.Result.AsFile;
            return new StorageItemDetail
            {
                Id = fileinfo.PathDisplay,
                Created = fileinfo.ClientModified,
                Title = fileinfo.Name,
                FileType = Path.GetExtension(fileinfo.Name)
            };
        }

        public override string UploadFile(string source, string name)
        {
            // Uploads target Configuration.Path directly rather than BasePath; for example
            // "Docs\In" becomes "/Docs/In/", and null becomes "/".
            string destination = Configuration.Path ?? "/";
            destination = destination.Replace('\\', '/');
            if (destination.EndsWith("/") == false)
            {
                destination += "/";
            }
            if (destination.StartsWith("/") == false)
            {
                destination = "/" + destination;
            }
            using (FileStream fileStream = new FileStream(source, FileMode.Open))
            {
                // Overwrite mode replaces any existing file with the same name.
                var task = this.Client.Files.UploadAsync(destination + name, Dropbox.Api.Files.WriteMode.Overwrite.Instance, false, null, false, fileStream);
                task.Wait();

                Log.Trace("File {0} ({1} b) was uploaded to {2} (DropBox).", task.Result.Name, task.Result.Size, task.Result.PathDisplay);
            }
            return name;
        }

        public override bool PrepareConnection()
        {
            // The global configuration wins; otherwise the user's DropBox token credential value
            // is parsed as a configuration, and First throws if no such credential exists.
            DropBoxConfiguration configuration = this.Configuration.IsAuthorized() ? this.Configuration : JsonConvert.DeserializeObject<DropBoxConfiguration>(this.User.Credentials.First((Credential e) => e.Type == CredentialType.DropBoxToken).Value);
            this.Client = DropBoxHelper.CreateClient(configuration);
            return true;
        }

        public override IStorageItem CreateFolder(IStorageItem parent, string name)
        {
            string path = this.BasePath();
            if (parent != null)
            {
                // The parent's path is appended to the base as it stands, without going through
                // FullPath.
                path += ((DropBoxItem)parent).Path;
            }
            path = path + "/" + name;
            path = path.Replace('\\', '/');
            // RunSync blocks until the folder exists remotely.
            Dropbox.Api.Files.FolderMetadata result = AsyncHelpers.RunSync<Dropbox.Api.Files.FolderMetadata>(() => this.Client.Files.CreateFolderAsync(path));
            Log.Trace("Folder {0} (id:{1}) was created (DropBox).", result.Name, result.Id);
            // The returned path is relative to the base; for example, base "/Docs" and path
            // "/Docs/a/new" give "/a/new".
            return new DropBoxItem(result.Name, path.Substring(this.BasePath().Length))
            {
                Name = name
            };
        }

        public override IStorageItem ParseParentItem(string input)
        {
            IStorageItem item = null;
            if (!string.IsNullOrEmpty(input))
            {
                // The directory part becomes the item's first argument, and the full input is kept
                // as its path.
                item = new DropBoxItem(Path.GetDirectoryName(input), input);
            }
            return item;
        }

        public override IStorageItem ParseListItem(string id, string parent)
        {
            // Path.Combine can insert backslashes, which FullPath later turns into forward
            // slashes.
            return (IStorageItem)new DropBoxItem(id, Path.Combine(parent ?? string.Empty, id));
        }
    }
}
