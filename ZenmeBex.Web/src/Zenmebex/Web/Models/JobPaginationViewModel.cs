/*
 * Adapts a JobListViewModel to the shared pagination view. It exposes the page of jobs as the list
 * and builds route values that keep the filter and sort settings. Unlike the copy version, it
 * carries no department or device filters.
 */
namespace ZenmeBex.Web.Models
{
    /// <summary>
    /// Pagination Used by the jobs list view
    /// </summary>
    public class JobPaginationViewModel : PaginationViewModel
    {
        public JobPaginationViewModel(JobListViewModel model) {
            Model = model;
            List = model.Jobs;
            // Falls back to 20 rows when no page size was requested.
            PageSize = model.PageSize ?? 20;
        }

        private JobListViewModel Model { get; set; }
        public override object RoutePars(int newpage, int newsize) {
            return new
            {
                ownerId = Model.OwnerId,
                title = Model.Title,
                owner = Model.Owner,
                periodStart = Model.PeriodStart,
                periodEnd = Model.PeriodEnd,
                page = newpage,
                size = newsize,
                states = Model.States,
                sortField = Model.SortField,
                sortType = Model.SortType
            };
        }
    }
}
