// Stand-in for the PagedList library: one page taken from a query or a sequence.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PagedList
{
    /// <summary>
    /// Holds one page: a constructor checks the figures, counts the source and copies only that
    /// page's items.
    /// </summary>
    internal class PagedList<T> : IPagedList<T>
    {
        private readonly List<T> _items;

        /// <summary>
        /// Counts the query, then fetches only the page's items (Skip/Take run in the query, so a
        /// database query fetches one page).
        /// </summary>
        public PagedList(IQueryable<T> source, int pageNumber, int pageSize)
        {
            Check(pageNumber, pageSize);
            PageNumber = pageNumber;
            PageSize = pageSize;
            // A null source throws here, unlike the PagedList library, which counts it as no
            // items.
            TotalItemCount = source.Count();
            _items = TotalItemCount == 0 ? new List<T>() : source.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
        }

        public PagedList(IEnumerable<T> source, int pageNumber, int pageSize)
        {
            Check(pageNumber, pageSize);
            var all = source as ICollection<T> ?? source.ToList();
            PageNumber = pageNumber;
            PageSize = pageSize;
            TotalItemCount = all.Count;
            _items = all.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
        }

        public int PageCount => (TotalItemCount + PageSize - 1) / PageSize;

        public int TotalItemCount { get; }

        public int PageNumber { get; }

        public int PageSize { get; }

        public int Count => _items.Count;

        public T this[int index] => _items[index];

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private static void Check(int pageNumber, int pageSize)
        {
            if (pageNumber < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(pageNumber), pageNumber, "Pages are counted from 1.");
            }

            if (pageSize < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(pageSize), pageSize, "A page holds at least one item.");
            }
        }
    }
}
