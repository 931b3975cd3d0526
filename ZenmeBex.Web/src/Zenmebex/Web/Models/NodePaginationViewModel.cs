/*
 * Wraps every node of a NodeIndexViewModel as one page, with a size of at least 1 so that an empty
 * list still pages. Route values carry the name, IP and type filters with newpage and pagesize.
 */
using System;
using PagedList;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class NodePaginationViewModel : PaginationViewModel
    {
        private NodeIndexViewModel Model { get; set; }
        public NodePaginationViewModel(NodeIndexViewModel model)
        {
            Model = model;
            // The list holds every node, so it is one page.
            List = model.Nodes.ToPagedList(1, Math.Max(model.Nodes.Count, 1));
        }

        public override object RoutePars(int newpage, int pagesize)
        {
            return new { Model.Name, Model.Ip, Model.Type, newpage, pagesize };
        }
    }
}
