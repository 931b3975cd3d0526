// Stand-in for Microsoft.SharePoint.Client: a list, held as a folder whose items.json has the items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.SharePoint.Client
{
    /// <summary>
    /// Items are the rows of items.json, a JSON array of objects mapping a field's internal name
    /// to its value. A missing items.json is an empty list. A folder that holds nothing but
    /// items.json is a generic list; any other folder is a document library, whose files' items
    /// are the rows with their FileRef.
    /// </summary>
    public class List : ClientObject
    {
        private DateTime _lastItemModifiedDate;
        private DateTime _lastItemDeletedDate;
        private bool _isDocumentLibrary;
        private Folder _rootFolder;

        internal List(ClientContext context, Web web, string title)
            : base(context)
        {
            Web = web;
            Title = title;
            Folder = Path.Combine(web.Folder, title);
            Fields = new FieldCollection(context, this);
        }

        internal Web Web { get; private set; }

        /// <summary>The folder's name.</summary>
        public string Title { get; private set; }

        internal string Folder { get; private set; }

        public FieldCollection Fields { get; private set; }

        public Guid Id
        {
            get
            {
                EnsureLoaded();
                return SiteStore.GuidOf("list", SiteStore.ServerRelativeUrl(Context, Folder));
            }
        }

        /// <summary>The list's folder (the same object each time).</summary>
        public Folder RootFolder
        {
            get
            {
                if (_rootFolder == null)
                {
                    _rootFolder = new Folder(Context, () => Folder);
                    if (IsLoaded && System.IO.Directory.Exists(Folder))
                        _rootFolder.Retrieve();
                }
                return _rootFolder;
            }
        }

        public BaseType BaseType
        {
            get
            {
                EnsureLoaded();
                return _isDocumentLibrary ? BaseType.DocumentLibrary : BaseType.GenericList;
            }
        }

        public int BaseTemplate
        {
            get
            {
                EnsureLoaded();
                return (int)(_isDocumentLibrary ? ListTemplateType.DocumentLibrary : ListTemplateType.GenericList);
            }
        }

        /// <summary>Folders whose names start with '_' are hidden.</summary>
        public bool Hidden
        {
            get
            {
                EnsureLoaded();
                return Title.StartsWith("_", StringComparison.Ordinal);
            }
        }

        /// <summary>The _catalogs folders are catalogs.</summary>
        public bool IsCatalog
        {
            get
            {
                EnsureLoaded();
                return Title.StartsWith("_catalogs", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>Last write time (UTC) of items.json, or of the folder when there is none.</summary>
        public DateTime LastItemModifiedDate
        {
            get
            {
                EnsureLoaded();
                return _lastItemModifiedDate;
            }
        }

        /// <summary>Deletions are not recorded in the folder, so this is DateTime.MinValue.</summary>
        public DateTime LastItemDeletedDate
        {
            get
            {
                EnsureLoaded();
                return _lastItemDeletedDate;
            }
        }

        public ListItemCollection GetItems(CamlQuery query)
        {
            return new ListItemCollection(Context, this);
        }

        internal override void Read()
        {
            EnsureExists();

            var itemsPath = Path.Combine(Folder, SiteStore.ItemsFile);
            _lastItemModifiedDate = System.IO.File.Exists(itemsPath)
                ? System.IO.File.GetLastWriteTimeUtc(itemsPath)
                : Directory.GetLastWriteTimeUtc(Folder);
            _lastItemDeletedDate = DateTime.MinValue;
            _isDocumentLibrary = IsDocumentLibrary(Folder);
            if (_rootFolder != null)
                _rootFolder.Retrieve();
        }

        internal void EnsureExists()
        {
            if (!Directory.Exists(Folder))
            {
                throw new ServerException(string.Format(
                    "List '{0}' does not exist at site with URL '{1}'.", Title, Context.Url));
            }
        }

        internal static bool IsDocumentLibrary(string folder)
        {
            var entries = Directory.EnumerateFileSystemEntries(folder)
                .Select(System.IO.Path.GetFileName)
                .Where(n => !n.StartsWith(".", StringComparison.Ordinal))
                .ToList();
            return !(entries.Count == 1 && entries[0] == SiteStore.ItemsFile && System.IO.File.Exists(System.IO.Path.Combine(folder, entries[0])));
        }

        /// <summary>The rows of items.json, each a field internal name to value map.</summary>
        internal List<Dictionary<string, object>> ReadRows()
        {
            return SiteStore.ReadRows(Folder, Title);
        }
    }

    public class CamlQuery
    {
        public static CamlQuery CreateAllItemsQuery()
        {
            return new CamlQuery();
        }
    }

    public class ListItemCollection : ClientObject, IEnumerable<ListItem>
    {
        private readonly List _list;
        private readonly List<ListItem> _items = new List<ListItem>();

        internal ListItemCollection(ClientContext context, List list)
            : base(context)
        {
            _list = list;
        }

        internal override void Read()
        {
            _list.EnsureExists();

            _items.Clear();
            foreach (var row in _list.ReadRows())
            {
                var item = new ListItem(Context, _list, row);
                item.MarkLoaded();
                _items.Add(item);
            }
        }

        public IEnumerator<ListItem> GetEnumerator()
        {
            EnsureLoaded();
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A row of the list. Values set through the indexer are written to items.json by Update at
    /// the next ExecuteQuery; loading the item reads its row again.
    /// </summary>
    public class ListItem : ClientObject
    {
        private Dictionary<string, object> _values;
        private File _file;
        private string _fileRef;

        internal ListItem(ClientContext context, List list, Dictionary<string, object> values)
            : base(context)
        {
            ParentList = list;
            _values = values;
        }

        public List ParentList { get; private set; }

        /// <summary>The item's ID (0 until the row has one).</summary>
        public int Id
        {
            get
            {
                int id;
                var value = this["ID"];
                return value != null && int.TryParse(value.ToString(), out id) ? id : 0;
            }
        }

        /// <summary>The file of a document library's item (by its FileRef); null for other items. The same object each time.</summary>
        public File File
        {
            get
            {
                var fileRef = this["FileRef"] as string;
                if (fileRef == null)
                    return null;
                if (_file == null || _fileRef != fileRef)
                {
                    _fileRef = fileRef;
                    _file = new File(Context, () =>
                    {
                        string canonical;
                        return SiteStore.LocalPath(Context, fileRef, out canonical);
                    });
                }
                return _file;
            }
        }

        /// <summary>The value of the field with that internal name; null when the row has none.</summary>
        public object this[string fieldName]
        {
            get
            {
                object value;
                return _values.TryGetValue(fieldName, out value) ? value : null;
            }
            set
            {
                _values[fieldName] = value;
            }
        }

        /// <summary>Queues writing the row (with the Modified time) to items.json.</summary>
        public void Update()
        {
            var values = new Dictionary<string, object>(_values);
            Context.AddAction(() =>
            {
                ParentList.EnsureExists();
                values["Modified"] = SiteStore.Timestamp(DateTime.UtcNow);
                _values = SiteStore.SaveRow(ParentList.Folder, ParentList.Title, values);
            });
        }

        internal override void Read()
        {
            ParentList.EnsureExists();
            var stored = SiteStore.FindRow(ParentList.Folder, ParentList.Title, _values);
            if (stored != null)
                _values = stored;
        }
    }
}
