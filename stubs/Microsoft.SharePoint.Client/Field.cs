// Stand-in for Microsoft.SharePoint.Client: a list's columns, named by the keys of its item rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint.Client
{
    /// <summary>
    /// The columns are the built-in ones (ID, Title, Created, Modified, Author "Created By",
    /// Editor "Modified By"; in a document library also FileLeafRef "Name" and FileRef "URL
    /// Path") and every other key of a row of items.json.
    /// </summary>
    public class FieldCollection : ClientObject, IEnumerable<Field>
    {
        private static readonly string[][] BuiltIn =
        {
            new[] { "ID", "ID" },
            new[] { "Title", "Title" },
            new[] { "Created", "Created" },
            new[] { "Modified", "Modified" },
            new[] { "Author", "Created By" },
            new[] { "Editor", "Modified By" }
        };

        private static readonly string[][] LibraryBuiltIn =
        {
            new[] { "FileLeafRef", "Name" },
            new[] { "FileRef", "URL Path" }
        };

        private readonly List _list;
        private readonly Dictionary<string, Field> _byTitle = new Dictionary<string, Field>();
        private readonly List<Field> _fields = new List<Field>();

        internal FieldCollection(ClientContext context, List list)
            : base(context)
        {
            _list = list;
        }

        /// <summary>The same title gives the same Field, so a loaded field stays loaded.</summary>
        public Field GetByTitle(string title)
        {
            Field field;
            if (!_byTitle.TryGetValue(title, out field))
            {
                var builtIn = BuiltIn.Concat(LibraryBuiltIn).FirstOrDefault(b => b[1] == title);
                field = new Field(Context, _list, title, builtIn != null ? builtIn[0] : Field.EncodeName(title), builtIn != null);
                _byTitle.Add(title, field);
            }
            return field;
        }

        internal override void Read()
        {
            _list.EnsureExists();

            var builtIn = List.IsDocumentLibrary(_list.Folder) ? BuiltIn.Concat(LibraryBuiltIn).ToArray() : BuiltIn;
            var internalNames = builtIn.Select(b => b[0]).ToList();
            foreach (var row in _list.ReadRows())
            {
                foreach (var key in row.Keys)
                {
                    if (!internalNames.Contains(key))
                        internalNames.Add(key);
                }
            }

            _fields.Clear();
            foreach (var internalName in internalNames)
            {
                var known = builtIn.FirstOrDefault(b => b[0] == internalName);
                var title = known != null ? known[1] : Field.DecodeName(internalName);
                var field = GetByTitle(title);
                field.MarkLoaded();
                _fields.Add(field);
            }
        }

        public IEnumerator<Field> GetEnumerator()
        {
            EnsureLoaded();
            return _fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The internal name of a column that is not built in is the title with each space encoded
    /// as _x0020_. A field exists when it is built in or a row of the list has it; in a list with
    /// no rows every field is taken to exist.
    /// </summary>
    public class Field : ClientObject
    {
        private readonly List _list;
        private readonly string _title;
        private readonly string _internalName;
        private readonly bool _builtIn;

        internal Field(ClientContext context, List list, string title, string internalName, bool builtIn)
            : base(context)
        {
            _list = list;
            _title = title;
            _internalName = internalName;
            _builtIn = builtIn;
        }

        public string Title
        {
            get
            {
                EnsureLoaded();
                return _title;
            }
        }

        public string InternalName
        {
            get
            {
                EnsureLoaded();
                return _internalName;
            }
        }

        internal override void Read()
        {
            _list.EnsureExists();
            if (_builtIn)
                return;

            var rows = _list.ReadRows();
            if (rows.Count == 0)
                return;

            foreach (var row in rows)
            {
                if (row.ContainsKey(_internalName))
                    return;
            }

            throw new ServerException(string.Format(
                "Column '{0}' does not exist. It may have been deleted by another user.", _title));
        }

        internal static string EncodeName(string title)
        {
            return title.Replace(" ", "_x0020_");
        }

        internal static string DecodeName(string internalName)
        {
            return internalName.Replace("_x0020_", " ");
        }
    }
}
