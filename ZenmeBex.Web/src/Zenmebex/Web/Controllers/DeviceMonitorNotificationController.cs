/*
 * Admin-only management of device monitor notifications through the injected repository. Create
 * and Edit refuse a name that another notification already uses and return a JSON failure instead
 * of saving. Any other error in those actions is logged and rethrown as a WebException with a
 * localized message for the HandleWebException filter. Delete and DeleteMlt catch their own errors
 * and answer with IsSuccess/Message JSON objects.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Controllers
{
    using Models;

    [Authorize(Roles = "Admin")]
    public class DeviceMonitorNotificationController : BaseController
    {
        private IDeviceMonitorNotificationRepository Repo { get; set; }

        public DeviceMonitorNotificationController(IDeviceMonitorNotificationRepository repo)
        {
            Repo = repo;
        }

        public ActionResult Index()
        {
            return View(Repo.All().OrderBy(e => e.Name).ToList());
        }

        public ActionResult Create()
        {
            return View(new NotificationViewModel());
        }

        [HttpPost, HandleWebException]
        public ActionResult Create(NotificationViewModel model)
        {
            try
            {
                // Names are compared with exact equality against every stored notification before
                // anything is saved.
                if (Repo.All().Where(e => e.Name == model.Name).Count() > 0)
                {
                    return Json(new { IsSuccess = false, Message = string.Format(__("Cannot create notification {0} because notification with same name already exists."), model.Name) });
                }

                DeviceMonitorNotification notification = model.ToNotification();
                // Update is also the call used to persist a newly built notification.
                Repo.Update(notification);

                return Json(new { IsSuccess = true });
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during creating notification.");
                // The client receives only the localized message, and the original exception goes
                // to the log.
                throw new WebException(string.Format(__("Cannot create notification {0}."), model.Name));
            }
        }

        public ActionResult Edit(int id)
        {
            return View(new NotificationViewModel(Repo.Get(id)));
        }

        [HttpPost, HandleWebException]
        public ActionResult Edit(long id, NotificationViewModel model)
        {
            try
            {
                DeviceMonitorNotification notification = Repo.Get(id);
                // The duplicate check runs only when the name changes, so a notification saved
                // under its own name does not collide with itself.
                if (notification.Name != model.Name)
                {
                    if (Repo.All().Where(e => e.Name == model.Name).Count() > 0)
                    {
                        return Json(new { IsSuccess = false, Message = string.Format(__("Cannot update notification {0} because notification with name '{1}' already exists."), notification.Name, model.Name) });
                    }
                }

                // UpdateModel binds the posted form values onto the loaded entity, and State is
                // assigned afterwards so the value from CalculateStates replaces whatever binding
                // set.
                UpdateModel(notification);
                notification.State = model.CalculateStates();
                Repo.Update(notification);
                
                return Json(new { IsSuccess = true });
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during updating notification.");
                throw new WebException(string.Format(__("Cannot update notification {0}."), model.Name));
            }
        }

        [HttpPost]
        public JsonResult Delete(long id)
        {
            // The lookup sits outside the try, so a failure while loading is not turned into a
            // JSON reply. Both messages read notification.Name.
            DeviceMonitorNotification notification = Repo.Get(id);
            try
            {
                Repo.Delete(notification);
                return Json(new { IsSuccess = true, Message = string.Format(__("Notification '{0}' has been successfully deleted!"), notification.Name) });
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during deleting notification.");
                return Json(new { IsSuccess = false, Message = string.Format(__("Notification '{0}' has not been deleted!"), notification.Name) });
            }
        }

        [HttpPost]
        public JsonResult DeleteMlt(long[] ids)
        {
            // A null array, meaning nothing was posted, gives a failure. An empty array passes
            // through the loop and reports success.
            if (ids == null)
            {
                return Json(new { IsSuccess = false, Message = __("No items were selected!") });
            }

            // Notifications are deleted one at a time. The first failing delete stops the loop and
            // returns a failure that names that notification, and deletes issued before it are not
            // undone here.
            foreach (var id in ids)
            {
                DeviceMonitorNotification notification = Repo.Get(id);
                try
                {
                    Repo.Delete(notification);

                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error during deleting notification.");
                    return Json(new { IsSuccess = false, Message = string.Format(__("Notification '{0}' has not been deleted!"), notification.Name) });
                }
            }

            return Json(new { IsSuccess = true, Message = __("Selected notifications has been successfully deleted!") });
        }
    }
}
