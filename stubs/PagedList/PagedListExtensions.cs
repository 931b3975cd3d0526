// Stand-in for the PagedList library: ToPagedList, which takes one page.
using System.Collections.Generic;
using System.Linq;

namespace PagedList
{
    public static class PagedListExtensions
    {
        /// <summary>
        /// Page pageNumber (from 1) of pageSize items; the query counts its items and fetches only
        /// that page.
        /// </summary>
        public static IPagedList<T> ToPagedList<T>(this IQueryable<T> superset, int pageNumber, int pageSize)
        {
            return new PagedList<T>(superset, pageNumber, pageSize);
        }

        public static IPagedList<T> ToPagedList<T>(this IEnumerable<T> superset, int pageNumber, int pageSize)
        {
            return new PagedList<T>(superset, pageNumber, pageSize);
        }
    }
}
