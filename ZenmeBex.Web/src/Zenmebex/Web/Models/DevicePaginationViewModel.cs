/*
 * Takes its list from DeviceFilterModel.List() once, in the constructor, and builds page-link
 * route values carrying the name, location and IP filters with the new page number.
 */
namespace ZenmeBex.Web.Models
{
    public class DevicePaginationViewModel : PaginationViewModel
    {
        private DeviceFilterModel Model { get; set; }
        public DevicePaginationViewModel(DeviceFilterModel model)
        {
            Model = model;
            List = Model.List();
        }

        public override object RoutePars(int newpage)
        {
            return new
            {
                Name = Model.Name,
                Location = Model.Location,
                Ip = Model.Ip,
                Page = newpage
            };
        }
    }
}
