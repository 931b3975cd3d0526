// Stand-in for Microsoft.SharePoint.Client: a list's columns, named by the keys of its item rows.
using System.Collections.Generic;

namespace Microsoft.SharePoint.Client
{
    public class FieldCollection
    {
        private readonly ClientContext _context;
        private readonly List _list;
        private readonly Dictionary<string, Field> _byTitle = new Dictionary<string, Field>();

        internal FieldCollection(ClientContext context, List list)
        {
            _context = context;
            _list = list;
        }

        /// <summary>The same title gives the same Field, so a loaded field stays loaded.</summary>
        public Field GetByTitle(string title)
        {
            Field field;
            if (!_byTitle.TryGetValue(title, out field))
            {
                field = new Field(_context, _list, title);
                _byTitle.Add(title, field);
            }
            return field;
        }
    }

    /// <summary>
    /// The internal name is the title with each space encoded as _x0020_. A field exists when a
    /// row of the list has it; in a list with no rows every field is taken to exist.
    /// </summary>
    public class Field : ClientObject
    {
        private readonly List _list;
        private readonly string _title;

        internal Field(ClientContext context, List list, string title)
            : base(context)
        {
            _list = list;
            _title = title;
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
                return EncodeName(_title);
            }
        }

        internal override void Read()
        {
            _list.EnsureExists();

            var rows = _list.ReadRows();
            if (rows.Count == 0)
                return;

            var name = EncodeName(_title);
            foreach (var row in rows)
            {
                if (row.ContainsKey(name))
                    return;
            }

            throw new ServerException(string.Format(
                "Column '{0}' does not exist. It may have been deleted by another user.", _title));
        }

        private static string EncodeName(string title)
        {
            return title.Replace(" ", "_x0020_");
        }
    }
}
