// Stand-in for Microsoft.SharePoint.Client: a site, held as a local folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace Microsoft.SharePoint.Client
{
    public class Web : ClientObject
    {
        internal Web(ClientContext context, string folder)
            : base(context)
        {
            Folder = folder;
            Lists = new ListCollection(context, this);
        }

        internal string Folder { get; private set; }

        public ListCollection Lists { get; private set; }

        /// <summary>"/" for a root site, else e.g. "/sites/a".</summary>
        public string ServerRelativeUrl
        {
            get { return Context.WebServerRelativeUrl; }
        }

        /// <summary>The web's folder; the file need not exist (check with Load and ExecuteQuery).</summary>
        public File GetFileByServerRelativeUrl(string serverRelativeUrl)
        {
            if (serverRelativeUrl == null)
                throw new ArgumentNullException("serverRelativeUrl");
            return new File(Context, () => FilePath(serverRelativeUrl));
        }

        public File GetFileById(Guid uniqueId)
        {
            return new File(Context, () =>
            {
                var path = SiteStore.FindByGuid(Context, uniqueId, false);
                if (path == null)
                    throw SiteStore.NotFound(uniqueId.ToString());
                return path;
            });
        }

        /// <summary>A URL without a leading '/' is taken relative to the web.</summary>
        public Folder GetFolderByServerRelativeUrl(string serverRelativeUrl)
        {
            if (serverRelativeUrl == null)
                throw new ArgumentNullException("serverRelativeUrl");
            return new Folder(Context, () =>
            {
                string canonical;
                return SiteStore.LocalPath(Context, serverRelativeUrl, out canonical);
            });
        }

        public Folder GetFolderById(Guid uniqueId)
        {
            return new Folder(Context, () =>
            {
                var path = SiteStore.FindByGuid(Context, uniqueId, true);
                if (path == null)
                    throw SiteStore.NotFound(uniqueId.ToString());
                return path;
            });
        }

        /// <summary>
        /// The web's user with that login; a login the web does not know yet is added (there is no
        /// directory to check it against).
        /// </summary>
        public User EnsureUser(string logonName)
        {
            return new User(Context, () => SiteStore.EnsureUser(Context, logonName));
        }

        internal override void Read()
        {
            if (!Directory.Exists(Folder))
                throw SiteStore.NotFound(Context.Url);
        }

        private string FilePath(string serverRelativeUrl)
        {
            string canonical;
            return SiteStore.LocalPath(Context, serverRelativeUrl, out canonical);
        }
    }

    /// <summary>
    /// The lists of the web are the folders directly in it. Queries (Where, Include, LoadQuery)
    /// read the folder when they run; each list comes loaded.
    /// </summary>
    public class ListCollection : IQueryable<List>
    {
        private readonly ClientContext _context;
        private readonly Web _web;
        private readonly IQueryable<List> _query;

        internal ListCollection(ClientContext context, Web web)
        {
            _context = context;
            _web = web;
            _query = ReadLists().AsQueryable();
        }

        /// <summary>The list is the folder of that title in the site's folder (matched ignoring case).</summary>
        public List GetByTitle(string title)
        {
            if (title != null && Directory.Exists(_web.Folder) && !Directory.Exists(Path.Combine(_web.Folder, title)))
            {
                var match = Directory.EnumerateDirectories(_web.Folder).Select(Path.GetFileName)
                    .FirstOrDefault(n => string.Equals(n, title, StringComparison.OrdinalIgnoreCase));
                if (match != null)
                    title = match;
            }
            return new List(_context, _web, title);
        }

        public Type ElementType
        {
            get { return typeof(List); }
        }

        public Expression Expression
        {
            get { return _query.Expression; }
        }

        public IQueryProvider Provider
        {
            get { return _query.Provider; }
        }

        public IEnumerator<List> GetEnumerator()
        {
            return _query.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private IEnumerable<List> ReadLists()
        {
            if (!Directory.Exists(_web.Folder))
                throw SiteStore.NotFound(_context.Url);

            foreach (var folder in Directory.EnumerateDirectories(_web.Folder).OrderBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase))
            {
                var name = Path.GetFileName(folder);
                if (name.StartsWith(".", StringComparison.Ordinal))
                    continue;

                var list = new List(_context, _web, name);
                list.Retrieve();
                yield return list;
            }
        }
    }
}
