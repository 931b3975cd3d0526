// Stand-in for the PagedList library: a page's figures (what a pager shows).
namespace PagedList
{
    public interface IPagedList
    {
        /// <summary>
        /// The number of pages; no items make no pages.
        /// </summary>
        int PageCount { get; }

        /// <summary>
        /// The items of all pages together.
        /// </summary>
        int TotalItemCount { get; }

        /// <summary>
        /// This page's number, counted from 1.
        /// </summary>
        int PageNumber { get; }

        int PageSize { get; }
    }
}
