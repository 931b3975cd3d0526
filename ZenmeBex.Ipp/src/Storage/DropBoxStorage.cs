/*
 * Defines the item type that both storage adapters return, and the Dropbox adapter for IStorage.
 * DropBoxStorage lists one folder level, keeping folders and printable file types. It downloads
 * files into the temp directory and reads file metadata, blocking on each Dropbox API task with
 * Wait. Before every API call, backslashes in a path are turned into forward slashes. Folder paths
 * handed back in items are used directly as later listing bases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dropbox.Api.Files;
using Dropbox.Api.Stone;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.ScanBackend.Deliveries;

namespace ZenmeBex.Ipp.Storage
{
    public class DropBoxItem : IStorageItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public bool IsDirectory { get; set; }
        public DateTime Created { get; set; }

        /// <summary>
        /// The first argument is stored as Id and the second as Path. Name is not set here, so
        /// callers fill it in through the initializer. This adapter passes the entry name and its
        /// display path.
        /// </summary>
        public DropBoxItem(string name, string path)
        {
            Id = name;
            Path = path;
        }
    }

    public class DropBoxStorage : IStorage
    {
        private readonly DropBoxDelivery _db;

        public DropBoxStorage(string conf, ZenmeBex.Contracts.Entities.User user)
        {
            _db = new DropBoxDelivery
            {
                ConnectionString = conf,
                User = user
            };
        }

        private bool IsSupported(FileMetadata file)
        {
            // Uses the same lowercase, prefix-based extension rules as BoxStorage, so ".docx"
            // passes and ".jpeg" does not.
            string ext = Path.GetExtension(file.Name).ToLower();
            return ext.StartsWith(".doc")
                   || ext.StartsWith(".ppt")
                   || ext.StartsWith(".xls")
                   || ext == ".pdf"
                   || ext == ".jpg" || ext == ".tif" || ext == ".tiff" || ext == ".png";
        }

        public bool PrepareConnection()
        {
            return _db.CreateDelivery();
        }

        public bool CanConnect()
        {
            return _db.CanDeliver();
        }

        private string BasePath()
        {
            // Listing starts from this base; listed items already carry their full path from the
            // account root.
            return _db.Configuration.Path.ToPath() ?? string.Empty;
        }

        public IList<IStorageItem> Ls(IStorageItem parent = null, string search = null)
        {
            bool all = string.IsNullOrEmpty(search);
            var result = new List<IStorageItem>();
            string base_path = BasePath();

            if (parent != null)
            {
                // The parent path is already full from the account root, so it replaces the base
                // path.
                base_path = ((DropBoxItem) parent).Path;
            }

            // For example, "Docs\Print" becomes "Docs/Print".
            string path = base_path.Replace('\\', '/');
            // With recursive set to false, only direct children are returned, and only the entries
            // of this single response are read.
            var li = _db.Client.Files.ListFolderAsync(path, false);
            li.Wait();
            foreach (var o in li.Result.Entries)
            {
                if (o.IsFolder)
                {
                    if (all || o.Name.Contains(search))
                    {
                        // Folder entries carry no timestamp here, so the current time is used.
                        var it = new DropBoxItem(o.Name, o.PathDisplay)
                        {
                            Name = o.Name,
                            Created = DateTime.Now,
                            IsDirectory = true
                        };
                        result.Add(it);
                    }
                    continue;
                }

                // fm is null for entries that are not files. IsFile is checked first, so
                // IsSupported never receives it.
                var fm = o.AsFile;

                if (o.IsFile && IsSupported(fm))
                    {
                        if (all || o.Name.Contains(search))
                        {
                            var it = new DropBoxItem(o.Name, o.PathDisplay)
                            {
                                Name = fm.Name,
                                Created = fm.ClientModified,
                                IsDirectory = false
                            };

                            result.Add(it);
                        }
                }
            }
            return result;
        }

        public string DownloadItem(IStorageItem item)
        {
            DropBoxItem dbitem = (DropBoxItem) item;
            string basepath = BasePath();
            string path = dbitem.Path;
            path = path.Replace('\\', '/');
            // Name is reset to the last path segment, and the temp file takes that name.
            // FileMode.Create overwrites any earlier file with the same name.
            dbitem.Name = System.IO.Path.GetFileName(path);
            var f = System.IO.Path.Combine(System.IO.Path.GetTempPath(), dbitem.Name);
            using (FileStream output = File.Open(f, FileMode.Create))
            {
                var task = _db.Client.Files.DownloadAsync(path);
                task.Wait();
                // The whole file is read into memory as a byte array before it is written out.
                var resTask = task.Result.GetContentAsByteArrayAsync();
                resTask.Wait();
                var data = resTask.Result;
                output.Write(data, 0, data.Length);
            }
            
            return f;
        }

        public StorageItemDetail Detail(IStorageItem item)
        {
            // Expects a file item: AsFile yields FileMetadata only for files. The returned Id is
            // the display path.
            string path = ((DropBoxItem) item).Path;
            path = path.Replace('\\', '/');
            var li = _db.Client.Files.GetMetadataAsync(path);
            li.Wait();
            FileMetadata info = li.Result.AsFile;
            return new StorageItemDetail
            {
                Id = info.PathDisplay,
                Created = info.ClientModified,
                Title = info.Name,
                FileType = System.IO.Path.GetExtension(info.Name)
            };
        }

        /// <summary>
        /// Ends the session by calling FinishDelivery on the wrapped delivery.
        /// </summary>
        public void Disconnect()
        {
            _db.FinishDelivery();
        }
    }

}
