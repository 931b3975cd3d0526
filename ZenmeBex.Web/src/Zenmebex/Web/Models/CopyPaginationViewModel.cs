/*
 * Adapts a CopyListViewModel to the shared pagination view. It exposes the page of copies as the
 * list and builds route values for each page or size link. Those route values carry every filter
 * and sort setting of the model, so changing page keeps the current filters.
 */
namespace ZenmeBex.Web.Models
{
    /// <summary>
    /// Pagination Used by the copies list view
    /// </summary>
    public class CopyPaginationViewModel : PaginationViewModel
    {
        public CopyPaginationViewModel(CopyListViewModel model) {
            Model = model;
            List = model.Copies;
            // When the model has no requested page size, 20 is used.
            PageSize = model.PageSize ?? 20;
        }

        private CopyListViewModel Model { get; set; }
        public override object RoutePars(int newpage, int newsize) {
            return new {
                ownerId = Model.OwnerId,
                title = Model.Title,
                owner = Model.Owner,
                periodStart = Model.PeriodStart,
                periodEnd = Model.PeriodEnd,
                page = newpage,
                size = newsize,
                states = Model.States,
                device = Model.Device,
                deviceId = Model.DeviceId,
                departmentId = Model.DepartmentId,
                department = Model.Department,
                sortField = Model.SortField,
                sortType = Model.SortType
            };
        }
    }
}
