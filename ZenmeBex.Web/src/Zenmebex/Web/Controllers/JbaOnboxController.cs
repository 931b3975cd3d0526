/*
 * Filters the JBA OnBox configurations by the list model's optional device name, device IP and
 * group name, each a substring match, and sorts them by device name. The same model carries the
 * filter in and the result back to the view.
 */
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The Xerox JBA OnBox configurations: which group's users a device synchronises, and when it
    /// last did.
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class JbaOnboxController : BaseController
    {
        private readonly IJbaOnboxRepository _jbaRepo;

        public JbaOnboxController(IJbaOnboxRepository jbaRepo)
        {
            _jbaRepo = jbaRepo;
        }

        public ActionResult Index(JbaOnboxListViewModel model)
        {
            // Device and Group are named here because the filters and the ordering below read
            // their properties.
            var query = _jbaRepo.All(e => e.Device, e => e.Group);
            if (!string.IsNullOrEmpty(model.DeviceName))
                query = query.Where(e => e.Device.Name.Contains(model.DeviceName));
            if (!string.IsNullOrEmpty(model.DeviceIp))
                query = query.Where(e => e.Device.Ip.Contains(model.DeviceIp));
            if (!string.IsNullOrEmpty(model.GroupName))
                query = query.Where(e => e.Group.Name.Contains(model.GroupName));
            model.List = query.OrderBy(e => e.Device.Name).ToList();
            return View(model);
        }
    }
}
