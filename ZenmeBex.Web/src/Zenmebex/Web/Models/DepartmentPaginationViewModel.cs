/*
 * Pages the Departments list of a DepartmentListViewModel, and gives each page link route values
 * that repeat the name filter with the new page number.
 */
namespace ZenmeBex.Web.Models
{
    public class DepartmentPaginationViewModel : PaginationViewModel
    {
        private DepartmentListViewModel Model { get; set; }
        public DepartmentPaginationViewModel(DepartmentListViewModel model)
        {
            Model = model;
            List = model.Departments;
        }

        public override object RoutePars(int newpage)
        {
            return new
            {
                Name = Model.Name,
                Page = newpage
            };
        }
    }
}
