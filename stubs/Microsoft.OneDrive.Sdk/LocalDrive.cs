// Stand-in for Microsoft.OneDrive.Sdk: the local folder that plays a OneDrive drive, with ids derived from paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.OneDrive.Sdk
{
    /// <summary>
    /// Personal drives are ONEDRIVE_STUB_DIR/Personal, business drives ONEDRIVE_STUB_DIR/Business.
    /// An item's id is 32 upper-case hex digits derived from its path (the root's from ""), so
    /// it stays the same between runs; "root" also names the root. Ids are found again by walking
    /// the folder.
    /// </summary>
    internal class LocalDrive
    {
        internal const string RootSetting = "ONEDRIVE_STUB_DIR";
        private static readonly char[] InvalidNameChars = { '/', '\\', '"', '*', ':', '<', '>', '?', '|' };

        private readonly IOneDriveClient _client;
        private readonly ClientType _clientType;

        internal LocalDrive(IOneDriveClient client, ClientType clientType)
        {
            _client = client;
            _clientType = clientType;
        }

        private string Root
        {
            get
            {
                var root = Environment.GetEnvironmentVariable(RootSetting);
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Path.GetTempPath(), "OneDriveStub");
                root = Path.Combine(root, _clientType == ClientType.Business ? "Business" : "Personal");
                Directory.CreateDirectory(root);
                return Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar);
            }
        }

        internal Item Get(string id, string path)
        {
            CheckSession();
            return ToItem(Resolve(id, path));
        }

        internal IEnumerable<Item> Children(string id, string path)
        {
            CheckSession();
            var folder = Resolve(id, path);
            if (!Directory.Exists(folder))
                throw OneDriveException.Create("invalidRequest", "The item is not a folder.");

            // Every child comes back in one list, folders first and each group sorted by name,
            // while the service splits a long listing into pages.
            return Directory.EnumerateDirectories(folder).OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase)
                .Concat(Directory.EnumerateFiles(folder).OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase))
                .Select(ToItem)
                .ToList();
        }

        internal Item Add(string id, string path, Item item)
        {
            CheckSession();
            if (item == null)
                throw new ArgumentNullException("item");

            var folder = Resolve(id, path);
            if (!Directory.Exists(folder))
                throw OneDriveException.Create("invalidRequest", "The parent item is not a folder.");
            CheckName(item.Name);
            if (Child(folder, item.Name) != null)
                throw OneDriveException.Create("nameAlreadyExists", string.Format("An item named '{0}' already exists.", item.Name));

            var target = Path.Combine(folder, item.Name);
            if (item.Folder != null)
                Directory.CreateDirectory(target);
            else if (item.File != null)
                System.IO.File.WriteAllBytes(target, new byte[0]);
            else
                throw OneDriveException.Create("invalidRequest", "A new item needs a folder or a file facet.");

            return ToItem(target);
        }

        internal Stream Download(string id, string path)
        {
            CheckSession();
            var target = Resolve(id, path);
            if (!System.IO.File.Exists(target))
                throw OneDriveException.Create("invalidRequest", "Only a file has content to download.");
            return new MemoryStream(System.IO.File.ReadAllBytes(target), false);
        }

        internal Item Upload(string id, string path, byte[] content)
        {
            CheckSession();
            string target;
            if (string.IsNullOrEmpty(path))
            {
                target = Resolve(id, path);
                if (Directory.Exists(target))
                    throw OneDriveException.Create("invalidRequest", "A folder has no content to replace.");
            }
            else
            {
                target = Resolve(id, string.Empty);
                if (!Directory.Exists(target))
                    throw OneDriveException.Create("invalidRequest", "The parent item is not a folder.");

                var segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                for (var i = 0; i < segments.Length; i++)
                {
                    CheckName(segments[i]);
                    var existing = Child(target, segments[i]);
                    target = existing ?? Path.Combine(target, segments[i]);
                    if (i < segments.Length - 1)
                    {
                        if (System.IO.File.Exists(target))
                            throw OneDriveException.Create("nameAlreadyExists", string.Format("'{0}' is a file, not a folder.", segments[i]));
                        Directory.CreateDirectory(target);
                    }
                    else if (Directory.Exists(target))
                    {
                        throw OneDriveException.Create("nameAlreadyExists", string.Format("A folder named '{0}' already exists.", segments[i]));
                    }
                }
            }

            System.IO.File.WriteAllBytes(target, content);
            return ToItem(target);
        }

        private void CheckSession()
        {
            var provider = _client.AuthenticationProvider;
            if (provider == null || !TokenAuthenticationProvider.HasToken(provider.CurrentAccountSession))
            {
                throw OneDriveException.Create("authenticationFailure",
                    "Unable to retrieve a valid account session for the user. Please call AuthenticateAsync() prior to making a request.");
            }
        }

        private static void CheckName(string name)
        {
            if (string.IsNullOrEmpty(name) || name == "." || name == ".." || name.IndexOfAny(InvalidNameChars) >= 0 || name.Trim() != name)
                throw OneDriveException.Create("invalidRequest", string.Format("The name '{0}' is not valid.", name));
        }

        /// <summary>The existing entry with that name, ignoring case as OneDrive does; null if none.</summary>
        private static string Child(string folder, string name)
        {
            var exact = Path.Combine(folder, name);
            if (System.IO.File.Exists(exact) || Directory.Exists(exact))
                return exact;
            return Directory.EnumerateFileSystemEntries(folder)
                .FirstOrDefault(e => string.Equals(Path.GetFileName(e), name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The local path of the item: id ("root" or a derived id) then the path below it.</summary>
        private string Resolve(string id, string path)
        {
            var root = Root;
            string current;
            if (string.Equals(id, "root", StringComparison.OrdinalIgnoreCase) || id == IdOf(root, root))
            {
                current = root;
            }
            else
            {
                current = string.IsNullOrEmpty(id) ? null : Directory.EnumerateFileSystemEntries(root, "*", SearchOption.AllDirectories)
                    .FirstOrDefault(e => IdOf(root, e) == id);
                if (current == null)
                    throw OneDriveException.Create("itemNotFound", string.Format("Item does not exist: {0}", id));
            }

            foreach (var segment in (path ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var next = segment == "." || segment == ".." || !Directory.Exists(current) ? null : Child(current, segment);
                if (next == null)
                    throw OneDriveException.Create("itemNotFound", string.Format("Item does not exist: {0}", path));
                current = next;
            }
            return current;
        }

        /// <summary>
        /// Ids here hash the path relative to the drive root, so renaming or moving an item gives
        /// it a new id, while OneDrive keeps an item's id across a rename or move.
        /// </summary>
        private static string IdOf(string root, string path)
        {
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            var relative = full.Length <= root.Length ? string.Empty : full.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
            using (var sha = SHA1.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(relative));
                return BitConverter.ToString(hash, 0, 16).Replace("-", string.Empty);
            }
        }

        private Item ToItem(string path)
        {
            var root = Root;
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            var isRoot = full == root;
            // The creator and modifier carry only the local user's display name and no Id, unlike
            // items from the service, whose identities include the user's id.
            var owner = new IdentitySet { User = new Identity { DisplayName = Environment.UserName } };
            var item = new Item
            {
                Id = IdOf(root, full),
                Name = isRoot ? "root" : Path.GetFileName(full),
                CreatedBy = owner,
                LastModifiedBy = owner
            };

            if (!isRoot)
            {
                var parent = Path.GetDirectoryName(full);
                var parentPath = parent.Length <= root.Length ? string.Empty : "/" + parent.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
                item.ParentReference = new ItemReference { Id = IdOf(root, parent), Path = "/drive/root:" + parentPath };
            }

            if (Directory.Exists(full))
            {
                item.Folder = new Folder { ChildCount = Directory.EnumerateFileSystemEntries(full).Count() };
                // A folder's size is always 0 here, whereas OneDrive reports a folder's size as
                // the total size of its contents.
                item.Size = 0;
                item.CreatedDateTime = new DateTimeOffset(Directory.GetCreationTime(full));
                item.LastModifiedDateTime = new DateTimeOffset(Directory.GetLastWriteTime(full));
            }
            else
            {
                var info = new FileInfo(full);
                item.File = new File { MimeType = MimeTypeOf(info.Extension) };
                item.Size = info.Length;
                item.CreatedDateTime = new DateTimeOffset(info.CreationTime);
                item.LastModifiedDateTime = new DateTimeOffset(info.LastWriteTime);
            }
            return item;
        }

        private static string MimeTypeOf(string extension)
        {
            switch (extension.ToLowerInvariant())
            {
                case ".pdf": return "application/pdf";
                case ".doc": return "application/msword";
                case ".docx": return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                case ".xls": return "application/vnd.ms-excel";
                case ".xlsx": return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                case ".ppt": return "application/vnd.ms-powerpoint";
                case ".pptx": return "application/vnd.openxmlformats-officedocument.presentationml.presentation";
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".png": return "image/png";
                case ".tif":
                case ".tiff": return "image/tiff";
                case ".txt": return "text/plain";
                case ".xml": return "text/xml";
                case ".json": return "application/json";
                default: return "application/octet-stream";
            }
        }
    }
}
