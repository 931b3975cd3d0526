using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class NodePaginationViewModel : PaginationViewModel
    {
        private NodeIndexViewModel Model { get; set; }
        public NodePaginationViewModel(NodeIndexViewModel model)
        {
            Model = model;
            List = model.Nodes;
        }

        public override object RoutePars(int newpage, int pagesize)
        {
            return new { Model.Name, Model.Ip, Model.Type, newpage, pagesize };
        }
    }
}
