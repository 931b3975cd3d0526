// Stand-in for Microsoft.SharePoint.Client: a file of a document library, held as a local file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Microsoft.SharePoint.Client
{
    /// <summary>
    /// Loading reads the file's properties and its library item (the items.json row with its
    /// FileRef). Files are never checked out here (CheckOutType is None).
    /// </summary>
    public class File : ClientObject
    {
        private readonly Func<string> _locate;
        private string _path;
        private string _serverRelativeUrl;
        private DateTime _timeCreated;
        private DateTime _timeLastModified;
        private long _length;
        private User _author;
        private User _modifiedBy;
        private ListItem _listItem;

        internal File(ClientContext context, Func<string> locate)
            : base(context)
        {
            _locate = locate;
        }

        public string Name
        {
            get
            {
                EnsureLoaded();
                return System.IO.Path.GetFileName(_path);
            }
        }

        public string ServerRelativeUrl
        {
            get
            {
                EnsureLoaded();
                return _serverRelativeUrl;
            }
        }

        /// <summary>Derived from the server-relative URL, so it changes when the file is moved or renamed.</summary>
        public Guid UniqueId
        {
            get
            {
                EnsureLoaded();
                return SiteStore.GuidOf("file", _serverRelativeUrl);
            }
        }

        public DateTime TimeCreated
        {
            get
            {
                EnsureLoaded();
                return _timeCreated;
            }
        }

        public DateTime TimeLastModified
        {
            get
            {
                EnsureLoaded();
                return _timeLastModified;
            }
        }

        public long Length
        {
            get
            {
                EnsureLoaded();
                return _length;
            }
        }

        /// <summary>From the item's Author field; the system account when the upload named no user.</summary>
        public User Author
        {
            get
            {
                EnsureLoaded();
                return _author;
            }
        }

        public User ModifiedBy
        {
            get
            {
                EnsureLoaded();
                return _modifiedBy;
            }
        }

        public CheckOutType CheckOutType
        {
            get
            {
                EnsureLoaded();
                return CheckOutType.None;
            }
        }

        /// <summary>The library item of the file; null for a file that is not in a document library.</summary>
        public ListItem ListItemAllFields
        {
            get
            {
                EnsureLoaded();
                return _listItem;
            }
        }

        /// <summary>The content, filled by the next ExecuteQuery.</summary>
        public ClientResult<Stream> OpenBinaryStream()
        {
            var result = new ClientResult<Stream>();
            Context.AddAction(() => result.Value = new MemoryStream(System.IO.File.ReadAllBytes(LocateExisting()), false));
            return result;
        }

        /// <summary>Files are never checked out here, so the check-in fails as on a file that is not checked out.</summary>
        public void CheckIn(string comment, CheckinType checkInType)
        {
            Context.AddAction(() =>
            {
                var path = LocateExisting();
                throw new ServerException(string.Format("The file \"{0}\" is not checked out.", SiteStore.ServerRelativeUrl(Context, path)));
            });
        }

        /// <summary>
        /// Writes the file at once (not batched). The folder must exist: otherwise, or when the
        /// file exists and overwriteIfExists is false, it fails with a WebException as the HTTP
        /// PUT would.
        /// </summary>
        public static void SaveBinaryDirect(ClientContext context, string serverRelativeUrl, Stream stream, bool overwriteIfExists)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            if (stream == null)
                throw new ArgumentNullException("stream");

            // This does not run or check the queued actions first, unlike the library, which
            // refuses SaveBinaryDirect while the context has pending requests.
            context.Authorize();
            string canonical;
            var path = SiteStore.LocalPath(context, serverRelativeUrl, out canonical);
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                throw new WebException("The remote server returned an error: (409) Conflict.", WebExceptionStatus.ProtocolError);
            if (Directory.Exists(path) || (System.IO.File.Exists(path) && !overwriteIfExists))
                throw new WebException("The remote server returned an error: (412) Precondition Failed.", WebExceptionStatus.ProtocolError);

            var content = new MemoryStream();
            stream.CopyTo(content);
            Write(context, path, content.ToArray());
        }

        internal override void Read()
        {
            _path = LocateExisting();
            _serverRelativeUrl = SiteStore.ServerRelativeUrl(Context, _path);
            var info = new FileInfo(_path);
            // Both times come from the local file, so they can differ slightly from the Created
            // and Modified values that Write stores in the item row.
            _timeCreated = info.CreationTimeUtc;
            _timeLastModified = info.LastWriteTimeUtc;
            _length = info.Length;

            _listItem = null;
            var listFolder = SiteStore.ListFolderOf(Context, _path);
            var row = new Dictionary<string, object>
            {
                { "FileLeafRef", info.Name },
                { "FileRef", _serverRelativeUrl }
            };
            if (listFolder != null)
            {
                var list = new List(Context, Context.Web, System.IO.Path.GetFileName(listFolder));
                // A file with no row in items.json gets an item holding only its name and URL, so
                // its Id reads 0. In SharePoint, every file in a library has an item with an ID.
                row = SiteStore.FindRow(listFolder, list.Title, row) ?? row;
                _listItem = new ListItem(Context, list, row);
                _listItem.MarkLoaded();
            }

            _author = User.FromLookup(Context, row.ContainsKey("Author") ? row["Author"] as string : null);
            _modifiedBy = User.FromLookup(Context, row.ContainsKey("Editor") ? row["Editor"] as string : null);
        }

        internal string LocateExisting()
        {
            var path = _locate();
            if (!System.IO.File.Exists(path) || SiteStore.IsHidden(Context, path))
                throw SiteStore.NotFound(SiteStore.ServerRelativeUrl(Context, path));
            return path;
        }

        /// <summary>
        /// Writes the content and records the upload in the library's items.json (FileLeafRef,
        /// FileRef, Created, Modified and, for Windows credentials, Author and Editor).
        /// </summary>
        internal static void Write(ClientContext context, string path, byte[] content)
        {
            var name = System.IO.Path.GetFileName(path);
            var listFolder = SiteStore.ListFolderOf(context, path);
            if (name.StartsWith(".", StringComparison.Ordinal)
                || (listFolder != null && name == SiteStore.ItemsFile && System.IO.Path.GetDirectoryName(path) == listFolder))
            {
                throw new ServerException(string.Format("The file name '{0}' is reserved by the SharePoint stand-in.", name));
            }

            System.IO.File.WriteAllBytes(path, content);
            if (listFolder == null)
                return;

            var title = System.IO.Path.GetFileName(listFolder);
            var url = SiteStore.ServerRelativeUrl(context, path);
            var key = new Dictionary<string, object> { { "FileRef", url } };
            var row = SiteStore.FindRow(listFolder, title, key) ?? new Dictionary<string, object>();
            var now = SiteStore.Timestamp(DateTime.UtcNow);
            row["FileLeafRef"] = name;
            row["FileRef"] = url;
            if (!row.ContainsKey("Created"))
                row["Created"] = now;
            row["Modified"] = now;

            var login = SiteStore.CredentialLogin(context);
            if (login != null)
            {
                var user = SiteStore.EnsureUser(context, login);
                var lookup = string.Format("{0};#{1}", user["Id"], user["LoginName"]);
                if (!row.ContainsKey("Author"))
                    row["Author"] = lookup;
                row["Editor"] = lookup;
            }
            SiteStore.SaveRow(listFolder, title, row);
        }
    }

    public class FileCreationInformation
    {
        public Stream ContentStream { get; set; }

        public byte[] Content { get; set; }

        /// <summary>A file name in the folder, or a server-relative URL.</summary>
        public string Url { get; set; }

        public bool Overwrite { get; set; }
    }

    public class FileCollection : ClientObject, IEnumerable<File>
    {
        private readonly Folder _folder;
        private readonly List<File> _files = new List<File>();

        internal FileCollection(ClientContext context, Folder folder)
            : base(context)
        {
            _folder = folder;
        }

        /// <summary>
        /// Queues the upload; at ExecuteQuery an existing file without Overwrite fails with
        /// ServerException, as does a missing folder.
        /// </summary>
        public File Add(FileCreationInformation parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            var url = parameters.Url;
            Func<string> target = () =>
            {
                if (url != null && url.StartsWith("/", StringComparison.Ordinal))
                {
                    string canonical;
                    return SiteStore.LocalPath(Context, url, out canonical);
                }
                return System.IO.Path.Combine(_folder.LocateExisting(), url);
            };

            Context.AddAction(() =>
            {
                if (string.IsNullOrEmpty(url))
                    throw new ServerException("The file URL is empty.");

                var path = target();
                if (!Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                    throw SiteStore.NotFound(SiteStore.ServerRelativeUrl(Context, System.IO.Path.GetDirectoryName(path)));
                if (Directory.Exists(path) || (System.IO.File.Exists(path) && !parameters.Overwrite))
                {
                    throw new ServerException(string.Format("A file with the name {0} already exists.",
                        SiteStore.ServerRelativeUrl(Context, path)));
                }

                byte[] content;
                if (parameters.Content != null)
                {
                    content = parameters.Content;
                }
                else
                {
                    var buffer = new MemoryStream();
                    if (parameters.ContentStream != null)
                        parameters.ContentStream.CopyTo(buffer);
                    content = buffer.ToArray();
                }
                File.Write(Context, path, content);
            });

            return new File(Context, target);
        }

        internal override void Read()
        {
            var folder = _folder.LocateExisting();
            _files.Clear();
            foreach (var path in Directory.EnumerateFiles(folder).OrderBy(System.IO.Path.GetFileName, StringComparer.OrdinalIgnoreCase))
            {
                if (SiteStore.IsHidden(Context, path))
                    continue;
                var captured = path;
                var file = new File(Context, () => captured);
                file.Retrieve();
                _files.Add(file);
            }
        }

        public IEnumerator<File> GetEnumerator()
        {
            EnsureLoaded();
            return _files.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
