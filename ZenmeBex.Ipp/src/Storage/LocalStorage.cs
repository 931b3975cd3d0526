/*
 * Implements IStorage over a file-system folder taken from a FolderDelivery built from the
 * connection string and user. Every file operation goes through Execute, which opens access to the
 * path with the configured login. If that fails and the folder is set up as DFS, Execute retries
 * against the DFS target and hands that target to the action, which then uses it in place of the
 * original directory. Items are LocalStorageItem wrappers, and listings hide files of unsupported
 * types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.ScanBackend.Deliveries;

namespace ZenmeBex.Ipp.Storage
{
    public class LocalStorage : IStorage
    {
        private readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();

        private readonly FolderDelivery _fd;

        public LocalStorage(string connectionString, User user)
        {
            _fd = new FolderDelivery(connectionString)
            {
                User = user
            };
        }

        /// <summary>
        /// StartsWith admits .docx, .xlsm and anything else beginning .doc, .ppt or .xls, while
        /// .pdf and the image types must match exactly; ToLower makes e.g. .PDF match.
        /// </summary>
        private bool IsFileSupported(FileInfo file)
        {
            string ext = file.Extension.ToLower();
            return ext.StartsWith(".doc") || ext.StartsWith(".ppt") || ext.StartsWith(".xls") ||
                ext == ".pdf" || ext == ".jpg" || ext == ".tif" || ext == ".tiff" || ext == ".png";
        }

        public string BasePath {
            get
            {
                return _fd.RootPath();
            }
        }

        public bool PrepareConnection()
        {
            return _fd.CreateDelivery();
        }

        public bool CanConnect()
        {
            return _fd.CanDeliver();
        }

        /// <summary>
        /// Uses the credential-taking variant only when the folder configuration asks for
        /// authentication; Execute disposes either one through its using block.
        /// </summary>
        private UncAccess CreateAccess()
        {
            if (_fd.FolderConfiguration.UseAuthentication())
            {
                return new UNCAccessWithCredentials();
            }
            return new UncAccess();
        }

        public IList<IStorageItem> Ls(IStorageItem parent = null, string search = null)
        {
            // With no parent, the listing starts at the delivery root; any other parent must be a
            // LocalStorageItem, and its Id is not used.
            var path = parent == null ? BasePath : ((LocalStorageItem)parent).Info.FullName;

            var result = new List<IStorageItem>();

            Execute(path, (dfs) => {
                // dfs is the DFS target when Execute had to follow DFS; otherwise it is null and
                // the original path is listed.
                var info = new DirectoryInfo(dfs ?? path);
                // Search "report" becomes *report*, and a null or empty search becomes *, which
                // matches everything; directories are added before supported files.
                var pattern = String.Format("*{0}*", search ?? string.Empty);

                result.AddRange(info.GetDirectories(pattern).Select(dir => new LocalStorageItem(dir)));
                result.AddRange(info.GetFiles(pattern).Where(IsFileSupported).Select(f => new LocalStorageItem(f)));
            });

            return result;
        }

        /// <summary>
        /// Copies into the temp folder under the original name, replacing an existing file of that
        /// name. If the copy fails, Execute logs the error and throws it again.
        /// </summary>
        public string DownloadItem(IStorageItem item)
        {
            // Anything other than a null item or a directory must be a LocalStorageItem.
            if (item == null || item.IsDirectory)
            {
                throw new ItemNotFoundException("Null or directory");
            }
            var file = (LocalStorageItem)item;
            var path = file.Info.FullName;
            var filename = Path.Combine(Path.GetTempPath(), Path.GetFileName(path));
            
            Execute(Path.GetDirectoryName(path), dfs => {
                // Access is opened on the file's directory; under DFS the file name is joined onto
                // the target directory in place of the original path.
                File.Copy(dfs == null ? path : Path.Combine(dfs, Path.GetFileName(path)), filename, true);
            });
            
            return filename;
        }

        /// <summary>
        /// Under DFS, the item's Info is replaced with a FileInfo at the target path, so the passed
        /// item is changed. Id and Title are both the file name, and Owner is always empty. If
        /// Execute cannot authenticate, the action does not run and null is returned.
        /// </summary>
        public StorageItemDetail Detail(IStorageItem item)
        {
            var file = (LocalStorageItem)item;
            StorageItemDetail detail = null;

            Execute(Path.GetDirectoryName(file.Info.FullName), dfs =>
            {
                if (dfs != null)
                {
                    var f = Path.Combine(dfs, Path.GetFileName(file.Info.FullName));
                    file.Info = new FileInfo(f);
                }
                detail = new StorageItemDetail
                {
                    Id = file.Info.Name,
                    Title = file.Name,
                    Created = file.Created,
                    Owner = string.Empty,
                    FileType = file.Info.Extension
                };
            });

            return detail;
        }

        public void Disconnect()
        {
            _fd.FinishDelivery();
        }

        /// <summary>
        /// Receives the DFS target path when Execute had to follow DFS, otherwise null.
        /// </summary>
        private delegate void ExecuteCommand(string dfs);

        /// <summary>
        /// Perform storage action with user authentication and possibly following DFS.
        /// </summary>
        /// <param name="path">Path where we are going to do an action</param>
        /// <param name="function">Function which we want to execute</param>
        private void Execute(string path, ExecuteCommand function)
        {
            // Stays null unless DFS is used; that null tells the action to use its own path.
            string uncPath = null;

            using (var uncAccess = CreateAccess())
            {
                var success = uncAccess.NetUseWithCredentials(path, _fd.FolderConfiguration.Login,
                    _fd.FolderConfiguration.Domain, _fd.FolderConfiguration.Password);

                // DFS is tried only after the direct connection fails, and only when the
                // configuration marks the folder as DFS.
                if (!success && _fd.FolderConfiguration.IsDfs)
                {
                    var dfs = DfsInfo.GetDfsInfo(path);
                    if (dfs!= null)
                    {
                        // One trailing backslash is removed from the DFS target before it is used
                        // and passed on.
                        uncPath = dfs.EndsWith("\\") ? dfs.Substring(0, dfs.Length - 1) : dfs;
                        _log.Trace("Using DFS mapping from {0} to {1}", path, uncPath);
                        success = uncAccess.NetUseWithCredentials(uncPath, _fd.FolderConfiguration.Login, _fd.FolderConfiguration.Domain, _fd.FolderConfiguration.Password);
                    }
                }

                // Exceptions from the action are logged and rethrown with their stack intact. An
                // authentication failure only logs, so the action never runs and the caller sees
                // no exception.
                if (success)
                {
                    try
                    {
                        function(uncPath);
                    }
                    catch (Exception e)
                    {
                        _log.Error("Error during execution of folder command: {0}", e);
                        throw;
                    }
                }
                else
                {
                    _log.Error("Couldn't authenticate user {0} @ {1} on {2}", _fd.FolderConfiguration.Login,
                        _fd.FolderConfiguration.Domain, path);
                }
            }
        }
    }
}
