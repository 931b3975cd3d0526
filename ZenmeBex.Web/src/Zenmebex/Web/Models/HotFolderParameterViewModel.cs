/*
 * Settings for one hot-folder parameter: its name, scan flow and position in an order list, plus
 * whether it is a login field and whether login is allowed.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class HotFolderParameterViewModel
    {
        public string Name { get; set; }

        public ScanFlow Flow { get; set; }

        public bool IsLogin { get; set; }

        public int Order { get; set; }

        public bool AllowLogin { get; set; }

        public IEnumerable<System.Web.Mvc.SelectListItem> OrderList { get; set; }
    }
}
