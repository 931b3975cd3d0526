using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// Lists of the event log: the cards that no user holds, and the user import's events.
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class EventLogController : BaseController
    {
        private readonly IEventLogRepository _eventRepo;

        public EventLogController(IEventLogRepository eventRepo)
        {
            _eventRepo = eventRepo;
        }

        /// <summary>
        /// Cards refused at a device; creating a user with the card removes its entries
        /// (UserController).
        /// </summary>
        public ActionResult Index()
        {
            return View(_eventRepo.All(e => e.Device).Where(e => e.Source == EventSource.CardLogin && e.User == null)
                .OrderByDescending(e => e.AccessTime).ToList());
        }

        public ActionResult UserImport()
        {
            return View(_eventRepo.All(e => e.User).Where(e => e.Source == EventSource.Import)
                .OrderByDescending(e => e.Id).ToList());
        }
    }
}
