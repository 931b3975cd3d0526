/*
 * Lets administrators and managers list, create, edit and delete automatic reports through one
 * repository. Create and Edit refuse a name that another report already has and answer with a JSON
 * success flag and message. Failures while saving are logged and rethrown as WebException for the
 * HandleWebException filter, while the delete actions catch their own errors and report them in
 * the JSON reply. The edit form gets a DataLoader built from four further repositories, which the
 * create form does without.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    [Authorize(Roles = "Admin, Manager")]
    public class AutomaticReportController : BaseController
    {
        /// <summary>
        /// Only AutoReportRepo is read or written by the actions; the other four are used only to
        /// fill the DataLoader for the edit form.
        /// </summary>
        private IAutomaticReportRepository AutoReportRepo { get; set; }
        private IDepartmentRepository DepartmentRepo { get; set; }
        private IDeviceRepository DeviceRepo { get; set; }
        private IUserRepository UserRepo { get; set; }
        private IProjectRepository ProjectRepo { get; set; }

        public AutomaticReportController(
            IAutomaticReportRepository arRepo,
            IDepartmentRepository deptRepo, 
            IDeviceRepository devRepo,
            IUserRepository userRepo,
            IProjectRepository projRepo
        )
        {
            AutoReportRepo = arRepo;
            DepartmentRepo = deptRepo;
            DeviceRepo = devRepo;
            UserRepo = userRepo;
            ProjectRepo = projRepo;
        }

        //
        // GET /AutomaticReport/
        public ActionResult Index()
        {
            return View(AutoReportRepo.All().ToList());
        }

        //
        // GET /AutomaticReport/Create
        public ActionResult Create()
        {
            // A new report has nothing to resolve yet, so the view model gets a null loader
            // instead of a DataLoader.
            return View(new AutoReportViewModel(new AutomaticReport(), null));
        }

        //
        // POST /AutomaticReport/Create
        [HttpPost]
        [HandleWebException]
        public ActionResult Create(AutomaticReport autoReport)
        {
            // Names must be unique: a report with the same name stops the save and returns success
            // false with a message, and nothing is written.
            if (AutoReportRepo.All().Where(e => e.Name == autoReport.Name).Count() > 0)
            {
                return Json(new { success = false, message = string.Format(__("Cannot create item {0} because item with same name already exists."), autoReport.Name) });
            }

            try
            {
                // New reports are stored through Update as well; this controller has no separate
                // insert call.
                AutoReportRepo.Update(autoReport);
                return Json(new { success = true });
            }
            catch (Exception e)
            {
                // The exception is logged in full, but the client only sees a general message
                // naming the report.
                Log.Error(e, "Error during creating automatic report.");
                throw new WebException(string.Format(__("Cannot create automatic report {0}."), autoReport.Name));
            }
        }

        //
        // GET /AutomaticReport/Edit/5

        public ActionResult Edit(int id)
        {
            var autoReport = AutoReportRepo.Get(id);
            // Gives the view model access to devices, departments, users and projects, which the
            // edit view can draw on for the report's settings.
            var loader = new DataLoader { DeviceRepo = DeviceRepo, DepartmentRepo = DepartmentRepo, UserRepo = UserRepo, ProjectRepo = ProjectRepo };
            return View(new AutoReportViewModel(autoReport, loader));
        }

        //
        // POST /AutomaticReport/Edit/5

        [HttpPost]
        [HandleWebException]
        public ActionResult Edit(long id, AutomaticReport ar)
        {
            try
            {
                var model = AutoReportRepo.Get(id);
                // The uniqueness check runs only when the name changes, so saving a report under
                // its own name never conflicts with itself.
                if (ar.Name != model.Name)
                {
                    if (AutoReportRepo.All().Where(e => e.Name == ar.Name).Count() > 0)
                    {
                        // The message names both the report's current name and the name it was
                        // asked to take.
                        return Json(new { success = false, message = string.Format(__("Cannot update item {0} because item with name '{1}' already exists."), model.Name, ar.Name) });
                    }
                }
                // UpdateModel copies the posted form values onto the report loaded from the
                // repository, so the saved entity is the stored one with the changes applied, not
                // the bound ar object.
                UpdateModel(model);
                AutoReportRepo.Update(model);
                return Json(new { success = true });
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during updating automatic report.");
                throw new WebException(string.Format(__("Cannot update automatic report {0}."), ar.Name));
            }
        }

        //
        // POST /AutomaticReport/Delete/5

        [HttpPost]
        public JsonResult Delete(long id)
        {
            // The report is loaded before the try block, so an error during this lookup is not
            // caught here and gets no JSON failure message.
            var repo = AutoReportRepo.Get(id);
            try
            {
                AutoReportRepo.Delete(repo);
                return Json(new { success = true, message = string.Format(__("Automatic report '{0}' has been successfully deleted!"), repo.Name) });
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during deleting automatic report.");
                return Json(new { success = false, message = string.Format(__("Automatic report '{0}' has not been deleted!"), repo.Name) });
            }
        }

        [HttpPost]
        public JsonResult DeleteMlt(long[] ids)
        {
            // Reports are removed one by one; the first failure ends the loop and returns a
            // message naming that report, and the method makes no attempt to restore reports
            // already deleted in earlier passes.
            foreach (var i in ids)
            {
                var repo = AutoReportRepo.Get(i);
                try
                {
                    AutoReportRepo.Delete(repo);
                }
                catch (Exception e)
                {
                    Log.Error(e, "Error during deleting automatic report.");
                    return Json(new { success = false, message = string.Format(__("Automatic report '{0}' has not been deleted!"), repo.Name) });
                }
            }
            // Reached only when every id in the array was deleted without an exception.
            return Json(new { success = true, message = __("Selected automatic reports has been successfully deleted!") });
        }
    }
}
