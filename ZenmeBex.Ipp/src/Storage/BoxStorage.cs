/*
 * Lets a Box account be browsed and downloaded from through IStorage. The constructor wraps a
 * BoxDelivery set up from the destination and the user. PrepareConnection, CanConnect and
 * Disconnect pass through to that delivery. Ls, Detail and DownloadItem call the Box client and
 * block on each async task with Wait. Listed entries come back as DropBoxItem objects that carry
 * the Box ID in Id.
 */
using System.Collections.Generic;
using System.IO;
using Box.V2.Models;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.ScanBackend.Deliveries;

namespace ZenmeBex.Ipp.Storage
{
    public class BoxStorage : IStorage
    {
        private readonly BoxDelivery _box;

        public BoxStorage(string url, Destination destination, User user)
        {
            _box = new BoxDelivery(url)
            {
                ConnectionString = destination.ConnectionString,
                User = user,
                DeliveryId = destination.Id
            };
        }

        /// <summary>
        /// The extension is lowercased and prefix-checked, so ".docx", ".xlsm" and "FILE.PDF" pass
        /// but ".jpeg" does not. A name with no extension gives an empty string and is rejected.
        /// </summary>
        private bool IsSupported(string file)
        {
            string ext = Path.GetExtension(file).ToLower();
            return ext.StartsWith(".doc")
                || ext.StartsWith(".ppt")
                || ext.StartsWith(".xls")
                || ext == ".pdf"
                || ext == ".jpg" || ext == ".tif" || ext == ".tiff" || ext == ".png";
        }

        public bool PrepareConnection()
        {
            return _box.CreateDelivery();
        }

        public bool CanConnect()
        {
            return _box.CanDeliver();
        }

        public IList<IStorageItem> Ls(IStorageItem parent = null, string search = null)
        {
            bool all = string.IsNullOrEmpty(search);
            var result = new List<IStorageItem>();
            // The initial "0" is always overwritten. Without a parent ID, listing starts from the
            // folder that LoadFolder resolves from root "0" and the configured path.
            string p = "0";
            if (parent != null && !string.IsNullOrEmpty(parent.Id))
            {
                p = parent.Id;
            }
            else
            {
                p = _box.LoadFolder("0", _box.Configuration.Path);
            }
            // Requests at most 1000 entries. Wait rethrows any failure as an AggregateException.
            var li = _box.Client.FoldersManager.GetFolderItemsAsync(p, 1000);
            li.Wait();
            foreach (var o in li.Result.Entries)
            {
                // Folders only have to match the search, while files must also pass IsSupported.
                // The search is a case-sensitive substring match.
                if (o.Type == "folder")
                {
                    if (all || o.Name.Contains(search))
                    {
                        // The Box ID is passed as the constructor's first argument and so lands in
                        // Id; the name goes into Path. A missing CreatedAt falls back to the
                        // current time.
                        var it = new DropBoxItem(o.Id, o.Name)
                        {
                            Name = o.Name,
                            Created = o.CreatedAt ?? System.DateTime.Now,
                            IsDirectory = true
                        };
                        result.Add(it);
                    }
                    continue;
                }
                
                if (IsSupported(o.Name))
                {
                    if (all || o.Name.Contains(search))
                    {
                        // Files take ModifiedAt rather than CreatedAt, again falling back to the
                        // current time.
                        var it = new DropBoxItem(o.Id, o.Name)
                        {
                            Name = o.Name,
                            Created = o.ModifiedAt ?? System.DateTime.Now,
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
            // The item must be a DropBoxItem. FileMode.Create overwrites any earlier temp file
            // with the same name, and the local path is returned.
            DropBoxItem dbitem = (DropBoxItem)item;
            var f = Path.Combine(Path.GetTempPath(), dbitem.Name);
            using (FileStream output = File.Open(f, FileMode.Create))
            {
                var task = _box.Client.FilesManager.DownloadStreamAsync(dbitem.Id);
                task.Wait();
                task.Result.CopyTo(output);
            }   
            return f;
        }

        public StorageItemDetail Detail(IStorageItem item)
        {
            // Looks the item up by its Box ID. FileType keeps the leading dot, for example ".pdf".
            var li = _box.Client.FilesManager.GetInformationAsync(item.Id);
            li.Wait();
            BoxFile info = li.Result;
            return new StorageItemDetail
            {
                Id = info.Id,
                Created = info.ModifiedAt.Value,
                Title = info.Name,
                FileType = Path.GetExtension(info.Name)
            };
        }

        public void Disconnect()
        {
            _box.FinishDelivery();
        }
    }
}
