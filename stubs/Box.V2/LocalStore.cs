// Stand-in for Box.V2: the local folder that plays the Box account, with ids derived from paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Box.V2.Auth;
using Box.V2.Exceptions;
using Box.V2.Models;

namespace Box.V2
{
    /// <summary>
    /// The root folder has id "0". Every other item's id is a 12-digit number derived from its
    /// path under the root, so it stays the same between runs (a moved or renamed item gets a new
    /// one); an id is found again by walking the folder.
    /// </summary>
    internal class LocalStore
    {
        internal const string RootSetting = "BOX_STUB_DIR";
        private const string RootId = "0";

        private readonly AuthRepository _auth;

        internal LocalStore(AuthRepository auth)
        {
            _auth = auth;
        }

        /// <summary>BOX_STUB_DIR, or BoxStub in the temp folder; created when missing.</summary>
        internal static string Root
        {
            get
            {
                var root = Environment.GetEnvironmentVariable(RootSetting);
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Path.GetTempPath(), "BoxStub");
                Directory.CreateDirectory(root);
                return root;
            }
        }

        internal BoxCollection<BoxItem> GetFolderItems(string id, int limit, int offset, bool autoPaginate)
        {
            _auth.CheckSession();
            if (limit < 1 || limit > 1000)
                throw new BoxException("limit must be between 1 and 1000", HttpStatusCode.BadRequest, "bad_request");
            if (offset < 0)
                throw new BoxException("offset must not be negative", HttpStatusCode.BadRequest, "bad_request");

            var folder = FindFolder(id);
            // Each entry carries dates, size and parent, whereas Box's folder listing, asked for
            // no fields, gives each item only in short form.
            var all = Directory.EnumerateDirectories(folder).OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase)
                .Select(d => (BoxItem)ToFolder(d))
                .Concat(Directory.EnumerateFiles(folder).OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase)
                    .Select(f => (BoxItem)ToFile(f)))
                .ToList();

            var page = autoPaginate ? all.Skip(offset).ToList() : all.Skip(offset).Take(limit).ToList();
            return new BoxCollection<BoxItem> { Entries = page, TotalCount = all.Count, Offset = offset, Limit = limit };
        }

        internal BoxFolder GetFolder(string id)
        {
            _auth.CheckSession();
            return ToFolder(FindFolder(id));
        }

        internal BoxFile GetFile(string id)
        {
            _auth.CheckSession();
            return ToFile(FindFile(id));
        }

        internal Stream Download(string id)
        {
            _auth.CheckSession();
            return new MemoryStream(File.ReadAllBytes(FindFile(id)), false);
        }

        internal BoxFolder CreateFolder(string parentId, string name)
        {
            _auth.CheckSession();
            var parent = FindFolder(parentId);
            CheckName(name);
            var taken = FindChild(parent, name);
            if (taken != null)
                throw new BoxConflictException<BoxItem>("Item with the same name already exists", ToItem(taken));

            var path = Path.Combine(parent, name);
            Directory.CreateDirectory(path);
            return ToFolder(path);
        }

        internal BoxPreflightCheck PreflightCheck(string parentId, string name)
        {
            _auth.CheckSession();
            var parent = FindFolder(parentId);
            CheckName(name);
            var taken = FindChild(parent, name);
            if (taken != null)
                throw new BoxPreflightCheckConflictException<BoxItem>("Item with the same name already exists", ToItem(taken));

            return new BoxPreflightCheck { Success = true };
        }

        internal BoxFile Upload(string parentId, string name, byte[] content)
        {
            _auth.CheckSession();
            var parent = FindFolder(parentId);
            CheckName(name);
            var taken = FindChild(parent, name);
            if (taken != null)
                throw new BoxConflictException<BoxItem>("Item with the same name already exists", ToItem(taken));

            var path = Path.Combine(parent, name);
            File.WriteAllBytes(path, content);
            return ToFile(path);
        }

        private static void CheckName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Length > 255 || name == "." || name == ".."
                || name.IndexOf('/') >= 0 || name.IndexOf('\\') >= 0 || name.Trim() != name)
            {
                throw new BoxException(string.Format("Item name invalid: '{0}'", name), HttpStatusCode.BadRequest, "item_name_invalid");
            }
        }

        /// <summary>An entry of the folder with that name, ignoring case as Box does; null if none.</summary>
        private static string FindChild(string folder, string name)
        {
            return Directory.EnumerateFileSystemEntries(folder)
                .FirstOrDefault(e => string.Equals(Path.GetFileName(e), name, StringComparison.OrdinalIgnoreCase));
        }

        private static string FindFolder(string id)
        {
            if (string.IsNullOrEmpty(id))
                throw new BoxException("Parent id is missing", HttpStatusCode.BadRequest, "bad_request");
            if (id == RootId)
                return Root;

            var path = Find(id);
            if (path == null || !Directory.Exists(path))
                throw new BoxException(string.Format("Not Found: folder {0}", id), HttpStatusCode.NotFound, "not_found");
            return path;
        }

        private static string FindFile(string id)
        {
            var path = string.IsNullOrEmpty(id) ? null : Find(id);
            if (path == null || !File.Exists(path))
                throw new BoxException(string.Format("Not Found: file {0}", id), HttpStatusCode.NotFound, "not_found");
            return path;
        }

        private static string Find(string id)
        {
            var root = Root;
            return Directory.EnumerateFileSystemEntries(root, "*", SearchOption.AllDirectories)
                .FirstOrDefault(e => IdOf(root, e) == id);
        }

        private static string IdOf(string root, string path)
        {
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            var rootFull = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar);
            if (full == rootFull)
                return RootId;

            var relative = full.Substring(rootFull.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
            using (var sha = SHA1.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(relative));
                var number = BitConverter.ToUInt64(hash, 0) % 900000000000UL + 100000000000UL;
                return number.ToString();
            }
        }

        private static BoxItem ToItem(string path)
        {
            return Directory.Exists(path) ? (BoxItem)ToFolder(path) : ToFile(path);
        }

        private static BoxFolder ToFolder(string path)
        {
            var root = Root;
            var isRoot = IdOf(root, path) == RootId;
            return new BoxFolder
            {
                Id = IdOf(root, path),
                Type = "folder",
                Name = isRoot ? "All Files" : Path.GetFileName(path),
                CreatedAt = isRoot ? (DateTime?)null : Directory.GetCreationTime(path),
                ModifiedAt = isRoot ? (DateTime?)null : Directory.GetLastWriteTime(path),
                Parent = isRoot ? null : Reference(root, Path.GetDirectoryName(path))
            };
        }

        private static BoxFile ToFile(string path)
        {
            var root = Root;
            var info = new FileInfo(path);
            return new BoxFile
            {
                Id = IdOf(root, path),
                Type = "file",
                Name = info.Name,
                Extension = info.Extension.TrimStart('.'),
                CreatedAt = info.CreationTime,
                ModifiedAt = info.LastWriteTime,
                Size = info.Length,
                Parent = Reference(root, info.DirectoryName)
            };
        }

        private static BoxFolder Reference(string root, string folder)
        {
            var id = IdOf(root, folder);
            return new BoxFolder { Id = id, Type = "folder", Name = id == RootId ? "All Files" : Path.GetFileName(folder) };
        }
    }
}
