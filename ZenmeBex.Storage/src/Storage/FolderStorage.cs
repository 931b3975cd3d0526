/*
 * Exposes a local or network folder as a storage backend for listing, copying to temp, details,
 * uploads, folder creation and parsing of client paths. The root is the configured global Path
 * when the JSON connection string has one, otherwise the user's HomeFolder credential. Filesystem
 * work for listing, download and detail runs through Execute, which opens a UNC session,
 * optionally retries against a DFS target, and passes that target (or null) to the callback so it
 * can rewrite paths. The configuration is parsed lazily on first need and cleared by Reset.
 * Authenticated uploads go through a shared queue and are waited on; otherwise Deliver copies
 * directly, numbering names to avoid clashes.
 */
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Storage.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace ZenmeBex.Storage
{
    public class FolderStorage : BaseStorage
    {
        /// <summary>
        /// Stays null until CheckConfiguration finds a non-empty connection string; Reset sets it
        /// back to null.
        /// </summary>
        public FolderConfiguration FolderConfiguration { get; private set; }

        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The argument is the DFS-mapped directory when the direct path could not be opened, or
        /// null when the original path worked.
        /// </summary>
        private delegate void ExecuteCommand(string dfs);

        public FolderStorage(string connectionString, User user) : base(connectionString, user)
        {
        }

        private bool IsFileSupported(FileInfo file)
        {
            // The extension is lower-cased first, so ".PDF" and ".pdf" reach the check as the same
            // value.
            string ext = file.Extension.ToLower();
            return IsExtensionSupported(ext);
        }

        public string BasePath
        {
            get
            {
                // The global Path wins; without it the first HomeFolder credential is used, and
                // First throws InvalidOperationException if the user has none, which CanConnect
                // checks beforehand.
                return HasGlobalSettings() ? FolderConfiguration.Path : User.Credentials.First(e => e.Type == CredentialType.HomeFolder).Value;
            }
        }

        public override bool PrepareConnection()
        {
            // No setup is needed here because each operation opens its own connection in Execute.
            return true;
        }

        private void CheckConfiguration()
        {
            // Parses only once: a configuration that is already set is kept until Reset clears it.
            if (!string.IsNullOrEmpty(ConnectionString) && FolderConfiguration == null)
            {
                FolderConfiguration = JsonConvert.DeserializeObject<FolderConfiguration>(ConnectionString);
            }
        }

        /// <summary>
        /// Test that path is accessible. If not global folder then it checks User.Credentials fro LOCAL_FOLDER setting
        /// </summary>
        /// <returns>true when it is possible to connect otherwise false</returns>
        public override bool CanConnect()
        {
            CheckConfiguration();
            // Connecting needs either a global folder path or a HomeFolder credential on the user.
            bool result = HasGlobalSettings() || User.Credentials.FirstOrDefault(e => e.Type == CredentialType.HomeFolder) != null;

            if (!result)
            {
                Log.Warn("Global folder is empty and user hasn't any home folder.");
            }

            return result;
        }

        /// <summary>
        ///     Created UNC instance depending on configuration
        /// </summary>
        /// <returns></returns>
        private UncAccess CreateAccess()
        {
            // The configuration must already be parsed here, since UseAuthentication is read from
            // it.
            return FolderConfiguration.UseAuthentication() ? new UNCAccessWithCredentials() : new UncAccess();
        }

        /// <summary>
        ///     List folders and files with extension serupported by application
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="showFiles">if true then list folders and files otherwise only folders</param>
        /// <param name="search"></param>
        /// <returns></returns>
        public override IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null)
        {
            // A non-null parent must be a LocalStorageItem, or the cast throws
            // InvalidCastException.
            string path = (parent == null) ? BasePath : ((LocalStorageItem) parent).Info.FullName;
            List<IStorageItem> result = new List<IStorageItem>();

            Execute(path, (dfs) =>
            {
                DirectoryInfo dir = new DirectoryInfo(dfs ?? path);
                // The search is wrapped in wildcards: "rep" gives "*rep*", and a null search gives
                // "**", which matches everything.
                string filter = $"*{search ?? string.Empty}*";

                // Directories are listed without the extension filter; only files pass through
                // IsFileSupported.
                result.AddRange(dir.GetDirectories(filter).Select(dir1 => new LocalStorageItem(dir1)));

                if (showFiles)
                {
                    result.AddRange(dir.GetFiles(filter).Where(IsFileSupported).Select(f => new LocalStorageItem(f)));
                }
            });

            return result;
        }

        /// <summary>
        ///     Copy file to temp folder and return absolute path
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        /// <exception cref="ItemNotFoundException"></exception>
        public override string DownloadItem(IStorageItem item)
        {
            // Directories cannot be downloaded and are reported as not found.
            if (item == null || item.IsDirectory)
            {
                throw new ItemNotFoundException("Null or directory");
            }
            
            string tmp = ((LocalStorageItem) item).Info.FullName;
            // The temp copy keeps the source file name and replaces an earlier copy of the same
            // name.
            string file = Path.Combine(Path.GetTempPath(), Path.GetFileName(tmp));

            // Access is opened on the file's directory; with a DFS mapping the source is rebuilt
            // from that target, e.g. file \\srv\share\a.pdf and target \\node\share give
            // \\node\share\a.pdf.
            Execute(Path.GetDirectoryName(tmp), (dfs) =>
            {
                string src = dfs == null ? tmp : Path.Combine(dfs, Path.GetFileName(tmp));
                System.IO.File.Copy(src, file, true);
            });

            // The temp path is returned whether or not the copy ran, because Execute only logs
            // when access is refused.
            return file;
        }

        /// <summary>
        ///     Get file detail
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override StorageItemDetail Detail(IStorageItem item)
        {
            LocalStorageItem file = (LocalStorageItem) item;
            StorageItemDetail detail = null;

            // When access is refused the callback never runs and null is returned.
            Execute(Path.GetDirectoryName(file.Info.FullName), (dfs) =>
            {
                if (dfs != null)
                {
                    string src = Path.Combine(dfs, Path.GetFileName(file.Info.FullName));
                    // The item's Info is replaced with the DFS-mapped file, so later use of the
                    // same item sees the mapped path.
                    file.Info = new FileInfo(src);
                }

                // Id and Title both come from the file name, since LocalStorageItem.Name returns
                // Info.Name; Owner is left empty.
                detail = new StorageItemDetail()
                {
                    Id = file.Info.Name,
                    Title = file.Name,
                    Created = file.Created,
                    Owner = string.Empty,
                    FileType = file.Info.Extension,
                    Source = file.Info.FullName
                };
            });

            return detail;
        }

        /// <summary>
        /// Opens access to the path, falls back to a DFS target if configured, then runs the
        /// callback inside the open session.
        /// </summary>
        private void Execute(string path, ExecuteCommand function)
        {
            string dfs = null;

            // The access object is disposed once the callback returns or throws.
            using (UncAccess access = this.CreateAccess())
            {
                bool canAccess = access.NetUseWithCredentials(path, FolderConfiguration.Login, FolderConfiguration.Domain, FolderConfiguration.Password);

                // DFS lookup is tried only when the direct attempt failed and the configuration
                // marks the share as DFS.
                if (!canAccess && FolderConfiguration.IsDfs)
                {
                    dfs = DfsInfo.GetDfsInfo(path);

                    if (dfs != null)
                    {
                        _log.Trace("Using DFS mapping from {0} to {1}", path, dfs);
                        canAccess = access.NetUseWithCredentials(dfs, FolderConfiguration.Login, FolderConfiguration.Domain, FolderConfiguration.Password);
                    }
                }

                if (canAccess)
                {
                    try
                    {
                        function(dfs);
                    }
                    catch (Exception e)
                    {
                        _log.Error(e, "Error during execution of folder command.");
                        // Rethrows with the original stack after logging so callers still see the
                        // failure.
                        throw;
                    }
                }
                else
                {
                    // A refused connection is only logged; no exception reaches the caller.
                    _log.Error("Couldn't authenticate user {0} @ {1} on {2}", FolderConfiguration.Login, FolderConfiguration.Domain, path);
                }
            }
        }

        private bool HasGlobalSettings()
        {
            // Triggers the lazy parse so callers can ask this before anything else has read the
            // configuration.
            CheckConfiguration();
            return FolderConfiguration != null && !string.IsNullOrEmpty(FolderConfiguration.Path);
        }

        /// <summary>
        ///     Reset all storages dependencies and collected information
        /// </summary>
        /// <param name="configuration"></param>
        public override void Reset(string configuration)
        {
            base.Reset(configuration);
            
            // Clearing it makes the next CheckConfiguration parse the connection string again.
            FolderConfiguration = null;
        }

        /// <summary>
        ///     Upload file using multithreading
        /// </summary>
        /// <param name="source"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public override string UploadFile(string source, string name)
        {
            string path = BasePath;
            string result = name;

            // FolderConfiguration must be non-null here; both branches deliver into BasePath.
            if (FolderConfiguration.UseAuthentication())
            {
                AutoResetEvent reset = new AutoResetEvent(false);
                // The task carries the reset event and signals it when the queue has processed the
                // upload.
                UncDeliveryTask upload = new UncDeliveryTask(path, source, name, FolderConfiguration, reset);
                UncDeliveryQueue.Instance.Add(upload);

                // Blocks the calling thread without a timeout until the queued task signals.
                reset.WaitOne();
                // The queued task may have chosen a different name, so its Name is returned
                // instead of the requested one.
                result = upload.Name;
            }
            else
            {
                result = Deliver(path, source, name);
            }

            return result;
        }

        /// <summary>
        ///     Copy file to folder and if $overwrite is false check filename and add index of file.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="source"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private string Deliver(string path, string source, string name)
        {
            // Creates the target folder, including missing parents, when it does not exist yet.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            string target = Path.Combine(path, name);

            // With Overwrite off, an existing name gets a three-digit suffix: if report.pdf
            // exists, report_001.pdf is tried, then report_002.pdf, until a free name is found.
            if (System.IO.File.Exists(target) && !FolderConfiguration.Overwrite)
            {
                int idx = 0;
                string tName = Path.GetFileNameWithoutExtension(target) ?? string.Empty;
                string tExt = Path.GetExtension(target) ?? string.Empty;

                do
                {
                    idx++;
                    target = Path.Combine(path, string.Format("{0}_{1:000}{2}", tName, idx, tExt));
                }
                while (System.IO.File.Exists(target));
            }

            Log.Trace("Copying file {0} to {1}", source, target);
            // Overwrite is passed as true because the target is either free or overwriting is
            // allowed.
            System.IO.File.Copy(source, target, true);
            // Only the file name is returned, not the full path.
            return Path.GetFileName(target);
        }

        public override IStorageItem CreateFolder(IStorageItem parent, string name)
        {
            LocalStorageItem file = (LocalStorageItem)parent;
            // Without a parent the folder is created directly under BasePath.
            DirectoryInfo dir = Directory.CreateDirectory(Path.Combine( file != null ? file.Info.FullName : BasePath, name));
            Log.Trace("Folder {0} (id:{1}) was created (local filesystem).", dir.Name, dir.FullName);
            return new LocalStorageItem(dir);
        }
        public override IStorageItem ParseParentItem(string input)
        {
            IStorageItem result = null;

            if (!string.IsNullOrEmpty(input))
            {
                string basePath = BasePath;
                // The first character of the input is dropped before it is combined with the base,
                // and the result must resolve inside the base or ItemNotFoundException is thrown;
                // empty input gives null.
                result = new LocalStorageItem(new DirectoryInfo(EnsureInsideBase(basePath, Path.Combine(basePath, input.Substring(1)))));
            }

            return result;
        }
        public override IStorageItem ParseListItem(string id, string parent)
        {
            string basePath = BasePath;
            // The parent also has its first character dropped, then id is appended; e.g. base
            // C:\data, parent "/docs", id "a.pdf" gives C:\data\docs\a.pdf.
            string path = string.IsNullOrEmpty(parent) ? Path.Combine(basePath, id) : Path.Combine(basePath, parent.Substring(1), id);
            return new LocalStorageItem(new DirectoryInfo(EnsureInsideBase(basePath, path)));
        }

        /// <summary>
        /// Both paths are normalised with GetFullPath and compared case-insensitively; the path
        /// must equal the root or start with root plus a separator, so C:\database does not pass
        /// for root C:\data, and C:\data\..\other resolves to C:\other and throws. The original,
        /// unnormalised path is returned; with an empty base the current directory is the root.
        /// </summary>
        private static string EnsureInsideBase(string basePath, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            string full = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? Path.Combine(root, path) : path);
            string prefix = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;

            if (!full.TrimEnd(Path.DirectorySeparatorChar).Equals(root.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase) &&
                !full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new ItemNotFoundException(path);
            }

            return path;
        }
    }
}
