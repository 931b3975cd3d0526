// Stand-in for the PagedList library: one page of items.
using System.Collections.Generic;

namespace PagedList
{
    public interface IPagedList<out T> : IPagedList, IEnumerable<T>
    {
        /// <summary>
        /// The number of items on this page.
        /// </summary>
        int Count { get; }

        T this[int index] { get; }
    }
}
