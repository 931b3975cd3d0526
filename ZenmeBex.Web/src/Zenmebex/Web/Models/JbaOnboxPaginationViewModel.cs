/*
 * Pages the list held by a JbaOnboxListViewModel and builds page-link route values from its device
 * name, device IP and group name filters, plus a lowercase page key.
 */
namespace ZenmeBex.Web.Models
{
    public class JbaOnboxPaginationViewModel : PaginationViewModel
    {
        private JbaOnboxListViewModel Model { get; set; }
        public JbaOnboxPaginationViewModel(JbaOnboxListViewModel model)
        {
            Model = model;
            List = model.List;
        }

        public override object RoutePars(int newpage)
        {
            return new
                   {
                       Model.DeviceName,
                       Model.DeviceIp,
                       Model.GroupName,
                       page = newpage
                   };
        }
    }
}
