namespace ZenmeBex.Web.Models
{
    using PagedList;

    /// <summary>
    /// Base pagination model used in ViewPagination.Pagination view
    /// </summary>
    public abstract class PaginationViewModel
    {
        /// <summary>
        /// Page size that goes into the pager links.
        /// </summary>
        public int PageSize { get; set; }

        public IPagedList List { get; set; }

        /// <summary>
        /// Returns an anonymous route-value object for the link to page newpage with size newsize.
        /// </summary>
        public abstract object RoutePars(int newpage, int newsize);
    }
}
