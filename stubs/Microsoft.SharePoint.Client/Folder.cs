// Stand-in for Microsoft.SharePoint.Client: a folder of a site, held as a local folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.SharePoint.Client
{
    public class Folder : ClientObject
    {
        private readonly Func<string> _locate;
        private string _path;
        private string _serverRelativeUrl;
        private DateTime _timeCreated;
        private DateTime _timeLastModified;
        private int _itemCount;

        internal Folder(ClientContext context, Func<string> locate)
            : base(context)
        {
            _locate = locate;
            Folders = new FolderCollection(context, this);
            Files = new FileCollection(context, this);
        }

        public string Name
        {
            get
            {
                EnsureLoaded();
                return Path.GetFileName(_path);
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

        /// <summary>Derived from the server-relative URL, so it changes when the folder is moved or renamed.</summary>
        public Guid UniqueId
        {
            get
            {
                EnsureLoaded();
                return SiteStore.GuidOf("folder", _serverRelativeUrl);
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

        public int ItemCount
        {
            get
            {
                EnsureLoaded();
                return _itemCount;
            }
        }

        public FolderCollection Folders { get; private set; }

        public FileCollection Files { get; private set; }

        internal override void Read()
        {
            _path = LocateExisting();
            _serverRelativeUrl = SiteStore.ServerRelativeUrl(Context, _path);
            // Both times are the local directory's UTC file-system timestamps, read when the
            // folder loads; the service instead reports the times it stored for the folder.
            _timeCreated = Directory.GetCreationTimeUtc(_path);
            _timeLastModified = Directory.GetLastWriteTimeUtc(_path);
            _itemCount = Directory.EnumerateFileSystemEntries(_path).Count(p => !SiteStore.IsHidden(Context, p));
        }

        internal string LocateExisting()
        {
            var path = _locate();
            if (!Directory.Exists(path) || SiteStore.IsHidden(Context, path))
                throw SiteStore.NotFound(SiteStore.ServerRelativeUrl(Context, path));
            return path;
        }
    }

    public class FolderCollection : ClientObject, IEnumerable<Folder>
    {
        private readonly Folder _parent;
        private readonly List<Folder> _folders = new List<Folder>();

        internal FolderCollection(ClientContext context, Folder parent)
            : base(context)
        {
            _parent = parent;
        }

        /// <summary>
        /// Queues creating the folder (a name in this folder, or a server-relative URL); at
        /// ExecuteQuery a missing parent fails with ServerException, an existing folder is kept.
        /// </summary>
        public Folder Add(string url)
        {
            if (string.IsNullOrEmpty(url))
                throw new ArgumentNullException("url");

            Func<string> target = () =>
            {
                if (url.StartsWith("/", StringComparison.Ordinal))
                {
                    string canonical;
                    return SiteStore.LocalPath(Context, url, out canonical);
                }
                return Path.Combine(_parent.LocateExisting(), url.Replace('\\', '/').Trim('/').Replace('/', Path.DirectorySeparatorChar));
            };

            Context.AddAction(() =>
            {
                var path = target();
                var parent = Path.GetDirectoryName(path);
                if (!Directory.Exists(parent))
                    throw SiteStore.NotFound(SiteStore.ServerRelativeUrl(Context, parent));
                if (Path.GetFileName(path).StartsWith(".", StringComparison.Ordinal))
                    throw new ServerException(string.Format("The folder name '{0}' is reserved by the SharePoint stand-in.", Path.GetFileName(path)));
                if (System.IO.File.Exists(path))
                    throw new ServerException(string.Format("A file with the name {0} already exists.", SiteStore.ServerRelativeUrl(Context, path)));
                Directory.CreateDirectory(path);
            });

            return new Folder(Context, target);
        }

        internal override void Read()
        {
            var folder = _parent.LocateExisting();
            _folders.Clear();
            foreach (var path in Directory.EnumerateDirectories(folder).OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase))
            {
                if (SiteStore.IsHidden(Context, path))
                    continue;
                var captured = path;
                var child = new Folder(Context, () => captured);
                child.Retrieve();
                _folders.Add(child);
            }
        }

        public IEnumerator<Folder> GetEnumerator()
        {
            EnsureLoaded();
            return _folders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
