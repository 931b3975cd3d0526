// Stand-in for Microsoft.SharePoint.Client: a list, held as a folder whose items.json has the items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Script.Serialization;

namespace Microsoft.SharePoint.Client
{
    /// <summary>
    /// Items are the rows of items.json, a JSON array of objects mapping a field's internal name
    /// to its value. A missing items.json is an empty list.
    /// </summary>
    public class List : ClientObject
    {
        private const string ItemsFile = "items.json";

        private DateTime _lastItemModifiedDate;
        private DateTime _lastItemDeletedDate;

        internal List(ClientContext context, Web web, string title)
            : base(context)
        {
            Web = web;
            Title = title;
            Folder = Path.Combine(web.Folder, title);
            Fields = new FieldCollection(context, this);
        }

        internal Web Web { get; private set; }

        internal string Title { get; private set; }

        internal string Folder { get; private set; }

        public FieldCollection Fields { get; private set; }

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

            var itemsPath = Path.Combine(Folder, ItemsFile);
            _lastItemModifiedDate = System.IO.File.Exists(itemsPath)
                ? System.IO.File.GetLastWriteTimeUtc(itemsPath)
                : Directory.GetLastWriteTimeUtc(Folder);
            _lastItemDeletedDate = DateTime.MinValue;
        }

        internal void EnsureExists()
        {
            if (!Directory.Exists(Folder))
            {
                throw new ServerException(string.Format(
                    "List '{0}' does not exist at site with URL '{1}'.", Title, Context.Url));
            }
        }

        /// <summary>The rows of items.json, each a field internal name to value map.</summary>
        internal List<Dictionary<string, object>> ReadRows()
        {
            var rows = new List<Dictionary<string, object>>();
            var itemsPath = Path.Combine(Folder, ItemsFile);
            if (!System.IO.File.Exists(itemsPath))
                return rows;

            var parsed = new JavaScriptSerializer().DeserializeObject(System.IO.File.ReadAllText(itemsPath, Encoding.UTF8));
            var array = parsed as object[];
            if (array == null)
                throw new ServerException(string.Format("{0} of list '{1}' is not a JSON array.", ItemsFile, Title));

            foreach (var row in array)
            {
                var fields = row as Dictionary<string, object>;
                if (fields == null)
                    throw new ServerException(string.Format("{0} of list '{1}' holds a row that is not an object.", ItemsFile, Title));
                rows.Add(fields);
            }

            return rows;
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
                _items.Add(new ListItem(row));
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

    public class ListItem
    {
        private readonly Dictionary<string, object> _values;

        internal ListItem(Dictionary<string, object> values)
        {
            _values = values;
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
    }
}
