// Stand-in for Dropbox.Api: the local folder that plays the Dropbox account.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Dropbox.Api.Files;
using Dropbox.Api.Stone;

namespace Dropbox.Api
{
    /// <summary>
    /// Every client works on the same folder whatever its token, whereas on the Dropbox service
    /// each token reaches only its own account.
    /// </summary>
    internal class LocalStore
    {
        internal const string RootSetting = "DROPBOX_STUB_DIR";

        private readonly string _token;

        internal LocalStore(string token)
        {
            _token = token;
        }

        /// <summary>DROPBOX_STUB_DIR, or DropboxStub in the temp folder; created when missing.</summary>
        internal static string Root
        {
            get
            {
                var root = Environment.GetEnvironmentVariable(RootSetting);
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Path.GetTempPath(), "DropboxStub");
                Directory.CreateDirectory(root);
                return root;
            }
        }

        internal ListFolderResult ListFolder(string path, bool recursive)
        {
            CheckToken();
            var target = Resolve(path, "path");
            if (!target.Exists)
                throw LookupFailed("path", "not_found", path);
            if (!target.IsFolder)
                throw LookupFailed("path", "not_folder", path);

            var entries = new List<Metadata>();
            AddEntries(target, recursive, entries);
            return new ListFolderResult(entries);
        }

        internal Metadata GetMetadata(string path)
        {
            CheckToken();
            var target = Resolve(path, "path");
            if (target.IsRoot)
                throw new BadInputException("Error in call to API function \"files/get_metadata\": request body: path: The root folder is unsupported.");
            if (!target.Exists)
                throw LookupFailed("path", "not_found", path);
            return ToMetadata(target);
        }

        internal IDownloadResponse<FileMetadata> Download(string path)
        {
            CheckToken();
            var target = Resolve(path, "path");
            if (!target.Exists)
                throw LookupFailed("path", "not_found", path);
            if (target.IsFolder)
                throw LookupFailed("path", "not_file", path);

            // The whole file is read into memory before the response is returned, while the SDK's
            // response reads the body only when its content is requested.
            var content = File.ReadAllBytes(target.LocalPath);
            return new DownloadResponse<FileMetadata>((FileMetadata)ToMetadata(target), content);
        }

        internal FileMetadata Upload(string path, WriteMode mode, bool autorename, DateTime? clientModified, byte[] content)
        {
            CheckToken();
            var target = Resolve(path, "path");
            if (target.IsRoot)
                throw WriteFailed("path", "malformed_path", path);

            EnsureParentFolders(target, path);

            if (target.Exists && target.IsFolder)
            {
                if (!autorename)
                    throw WriteFailed("path", "conflict/folder", path);
                target = FreeName(target);
            }
            else if (target.Exists && !mode.IsOverwrite)
            {
                if (!autorename)
                    throw WriteFailed("path", "conflict/file", path);
                target = FreeName(target);
            }

            File.WriteAllBytes(target.LocalPath, content);
            if (clientModified.HasValue)
                File.SetLastWriteTimeUtc(target.LocalPath, DateTime.SpecifyKind(clientModified.Value, DateTimeKind.Utc));

            return (FileMetadata)ToMetadata(Resolve(target.DisplayPath, "path"));
        }

        internal FolderMetadata CreateFolder(string path, bool autorename)
        {
            CheckToken();
            var target = Resolve(path, "path");
            if (target.IsRoot)
                throw WriteFailed("path", "malformed_path", path);

            EnsureParentFolders(target, path);
            if (target.Exists)
            {
                if (!autorename)
                    throw WriteFailed("path", target.IsFolder ? "conflict/folder" : "conflict/file", path);
                target = FreeName(target);
            }

            Directory.CreateDirectory(target.LocalPath);
            return (FolderMetadata)ToMetadata(Resolve(target.DisplayPath, "path"));
        }

        /// <summary>
        /// Any token that is not empty or whitespace passes without being checked against an
        /// account, unlike the Dropbox service, which refuses tokens it did not issue with
        /// invalid_access_token.
        /// </summary>
        private void CheckToken()
        {
            if (string.IsNullOrWhiteSpace(_token))
                throw new AuthException("invalid_access_token/");
        }

        /// <summary>
        /// The whole listing, recursive or not, comes back in one result, whereas the Dropbox
        /// service may split a long listing into pages that are continued with a cursor.
        /// </summary>
        private static void AddEntries(Entry folder, bool recursive, List<Metadata> entries)
        {
            var children = Directory.EnumerateFileSystemEntries(folder.LocalPath)
                .Select(Path.GetFileName)
                .OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
                .ToList();

            foreach (var name in children)
            {
                var child = new Entry(Path.Combine(folder.LocalPath, name), folder.DisplayPath + "/" + name, true);
                entries.Add(ToMetadata(child));
                if (recursive && child.IsFolder)
                    AddEntries(child, true, entries);
            }
        }

        /// <summary>Makes the missing folders above the target; a file in the way is a conflict.</summary>
        private static void EnsureParentFolders(Entry target, string path)
        {
            var parent = Path.GetDirectoryName(target.LocalPath);
            var current = parent;
            while (!string.IsNullOrEmpty(current) && current.Length > Root.Length)
            {
                if (File.Exists(current))
                    throw WriteFailed("path", "conflict/file", path);
                current = Path.GetDirectoryName(current);
            }
            Directory.CreateDirectory(parent);
        }

        /// <summary>"a.pdf" becomes "a (1).pdf", "a (2).pdf", ... whichever is free.</summary>
        private static Entry FreeName(Entry taken)
        {
            var folder = Path.GetDirectoryName(taken.LocalPath);
            var displayFolder = taken.DisplayPath.Substring(0, taken.DisplayPath.LastIndexOf('/'));
            var name = Path.GetFileName(taken.LocalPath);
            var stem = Path.GetFileNameWithoutExtension(name);
            var extension = Path.GetExtension(name);
            for (var i = 1; ; i++)
            {
                var candidate = string.Format("{0} ({1}){2}", stem, i, extension);
                var local = Path.Combine(folder, candidate);
                if (!File.Exists(local) && !Directory.Exists(local))
                    return new Entry(local, displayFolder + "/" + candidate, false);
            }
        }

        private static Metadata ToMetadata(Entry entry)
        {
            var name = Path.GetFileName(entry.LocalPath);
            if (entry.IsFolder)
                return new FolderMetadata(name, entry.DisplayPath, IdOf(entry.DisplayPath));

            var info = new FileInfo(entry.LocalPath);
            return new FileMetadata(name, entry.DisplayPath, info.LastWriteTimeUtc, (ulong)info.Length);
        }

        /// <summary>
        /// The id is a hash of the lowercased path, so it changes when a folder is moved or
        /// renamed, unlike Dropbox ids, which stay with the item.
        /// </summary>
        private static string IdOf(string displayPath)
        {
            using (var sha = SHA1.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(displayPath.ToLowerInvariant()));
                return "id:" + Convert.ToBase64String(hash).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }

        /// <summary>
        /// Maps a Dropbox path to the local folder: "" (or "/") is the root, other paths start
        /// with '/'; repeated slashes are ignored. Each segment matches an existing entry
        /// ignoring case; segments past the first missing one keep the given spelling.
        /// </summary>
        private static Entry Resolve(string path, string argument)
        {
            path = path ?? string.Empty;
            if (path.Length > 0 && !path.StartsWith("/", StringComparison.Ordinal))
                throw new BadInputException(string.Format("Error in call to API function: request body: {0}: '{1}' did not match pattern '(/(.|[\\r\\n])*)?'", argument, path));
            if (path.IndexOf('\\') >= 0)
                throw LookupFailed(argument, "malformed_path", path);

            var local = Root;
            var display = new StringBuilder();
            var exists = true;
            foreach (var segment in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (segment == "." || segment == "..")
                    throw LookupFailed(argument, "malformed_path", path);

                var name = segment;
                if (exists)
                {
                    if (File.Exists(local))
                    {
                        exists = false;
                    }
                    else if (!File.Exists(Path.Combine(local, segment)) && !Directory.Exists(Path.Combine(local, segment)))
                    {
                        var match = Directory.Exists(local)
                            ? Directory.EnumerateFileSystemEntries(local).Select(Path.GetFileName)
                                .FirstOrDefault(n => string.Equals(n, segment, StringComparison.OrdinalIgnoreCase))
                            : null;
                        if (match != null)
                            name = match;
                        else
                            exists = false;
                    }
                }

                local = Path.Combine(local, name);
                display.Append('/').Append(name);
            }

            return new Entry(local, display.ToString(), exists && (File.Exists(local) || Directory.Exists(local)));
        }

        private static ApiException<LookupError> LookupFailed(string argument, string tag, string path)
        {
            return new ApiException<LookupError>(new LookupError(tag), string.Format("{0}/{1}/... ({2})", argument, tag, path));
        }

        private static ApiException<WriteError> WriteFailed(string argument, string tag, string path)
        {
            return new ApiException<WriteError>(new WriteError(tag), string.Format("{0}/{1}/... ({2})", argument, tag, path));
        }

        private class Entry
        {
            internal Entry(string localPath, string displayPath, bool exists)
            {
                LocalPath = localPath;
                DisplayPath = displayPath;
                Exists = exists;
            }

            internal string LocalPath { get; private set; }

            /// <summary>"" for the root, else "/a/b" with the casing on disk.</summary>
            internal string DisplayPath { get; private set; }

            internal bool Exists { get; private set; }

            internal bool IsRoot { get { return DisplayPath.Length == 0; } }

            internal bool IsFolder { get { return Directory.Exists(LocalPath); } }
        }
    }
}
