// Stand-in for SQL Server: parameter collection that takes any DbParameter (SqlParameter, NpgsqlParameter, StandInParameter).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace SqlServerStandIn.Data
{
    /// <summary>Names are matched without a leading '@' and ignoring case.</summary>
    public class StandInParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> _items = new List<DbParameter>();

        public override int Count => _items.Count;

        public override object SyncRoot => ((ICollection)_items).SyncRoot;

        public override bool IsFixedSize => false;

        public override bool IsReadOnly => false;

        public override bool IsSynchronized => false;

        public override int Add(object value)
        {
            _items.Add(Check(value));
            return _items.Count - 1;
        }

        public StandInParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new StandInParameter(parameterName, value);
            _items.Add(parameter);
            return parameter;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear()
        {
            _items.Clear();
        }

        public override bool Contains(object value)
        {
            return value is DbParameter parameter && _items.Contains(parameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)_items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return value is DbParameter parameter ? _items.IndexOf(parameter) : -1;
        }

        public override int IndexOf(string parameterName)
        {
            string wanted = StripPrefix(parameterName);
            return _items.FindIndex(p => string.Equals(StripPrefix(p.ParameterName), wanted, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            _items.Insert(index, Check(value));
        }

        public override void Remove(object value)
        {
            if (value is DbParameter parameter)
            {
                _items.Remove(parameter);
            }
        }

        public override void RemoveAt(int index)
        {
            _items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            _items.RemoveAt(IndexOfExisting(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return _items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return _items[IndexOfExisting(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            _items[index] = Check(value);
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            _items[IndexOfExisting(parameterName)] = Check(value);
        }

        internal static string StripPrefix(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                return string.Empty;
            }
            return parameterName[0] == '@' || parameterName[0] == ':' ? parameterName.Substring(1) : parameterName;
        }

        private int IndexOfExisting(string parameterName)
        {
            int index = IndexOf(parameterName);
            if (index < 0)
            {
                throw new IndexOutOfRangeException("No parameter named " + parameterName + ".");
            }
            return index;
        }

        private static DbParameter Check(object value)
        {
            if (value is DbParameter parameter)
            {
                return parameter;
            }
            throw new InvalidCastException("Only DbParameter objects can be added, not " + (value?.GetType().FullName ?? "null") + ".");
        }
    }
}
