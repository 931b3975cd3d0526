/*
 * Pages the list held by an UnauthorizedAccessListViewModel. Its page links carry only the page
 * number, under the lowercase key page, with no filter values passed on.
 */
namespace ZenmeBex.Web.Models
{
    public class UnauthorizedAccessPaginationViewModel : PaginationViewModel
    {
        private UnauthorizedAccessListViewModel Model { get; set; }
        public UnauthorizedAccessPaginationViewModel(UnauthorizedAccessListViewModel model)
        {
            Model = model;
            List = model.List;
        }

        public override object RoutePars(int newpage)
        {
            return new { page = newpage };
        }
    }
}
