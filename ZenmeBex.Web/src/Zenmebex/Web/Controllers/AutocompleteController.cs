/*
 * Serves the autocomplete lookups of the web UI: each action filters one repository's query by the
 * typed term, sorts the matches, loads them, shapes each into a small id-and-text object and
 * returns the array as JSON that GET requests may read. The actions share no state beyond the
 * repositories set in the constructor, so they can be called in any order. Access is decided per
 * action by role attributes on top of the class-wide login requirement. Username alone also
 * narrows the rows by the caller's own department.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Controllers
{
    [Authorize]
    public class AutocompleteController : BaseController
    {
        /// <summary>
        /// Repositories passed in by the constructor; each action reads one of them, except
        /// Project3, which may read the user and group repositories together.
        /// </summary>
        private IDeviceRepository DeviceRepo { get; set; }
        private IUserRepository UserRepo { get; set; }
        private IDepartmentRepository DeptRepo { get; set; }
        private IGroupRepository GroupRepo { get; set; }
        private IProjectRepository ProjectRepo { get; set; }
        private IScanFlowRepository FlowRepo { get; set; }
        private IDestinationRepository DestRepo { get; set; }

        public AutocompleteController(
            IDeviceRepository devRepo,
            IUserRepository userRepo,
            IDepartmentRepository deptRepo,
            IGroupRepository groupRepo,
            IProjectRepository projectRepo,
            IScanFlowRepository flowRepo,
            IDestinationRepository destRepo
        )
        {
            DeviceRepo = devRepo;
            UserRepo = userRepo;
            DeptRepo = deptRepo;
            GroupRepo = groupRepo;
            ProjectRepo = projectRepo;
            FlowRepo = flowRepo;
            DestRepo = destRepo;
        }

        [Authorize(Roles = "Admin, Manager, DepartmentManager")]
        public ActionResult Username(string term,int display = 0)
        {
            // The full-name clause catches terms that span both fields: with Name "John" and
            // Surname "Smith", the term "John Sm" matches neither field alone but matches "John
            // Smith".
            IQueryable<User> users = UserRepo.All(display).Where(e => e.Name.StartsWith(term) || e.Surname.StartsWith(term) || (e.Name + " " + e.Surname).StartsWith(term));
            // Department managers see only users from their own department. This relies on the
            // principal being a ZenmeBexPrincipal with a loaded user and department.
            if (User.IsInRole(WebInterface.DepartmentManager))
                users = users.Where(e => e.Department.Id == ((ZenmeBexPrincipal)User).User.Department.Id);
            // ToList runs the query first, so the Select that follows works on loaded objects and
            // UserNameDepartment is read in memory.
            var result = users.OrderBy(e => e.Surname).ThenBy(e => e.Name).ToList().Select(e => new { e.Id, Text = e.UserNameDepartment }).ToArray();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same search and output shape as Username, but the User role is also admitted and no
        /// department filter is applied, so every user the repository returns for the given display
        /// value can match.
        /// </summary>
        [Authorize(Roles = "User, Admin, Manager, DepartmentManager")]
        public ActionResult Username2(string term, int display = 0)
        {
            var result = UserRepo.All(display).Where(e => e.Name.StartsWith(term) || e.Surname.StartsWith(term) || (e.Name + " " + e.Surname).StartsWith(term)).OrderBy(e => e.Surname).ThenBy(e => e.Name).ToList().Select(e => new { e.Id, Text = e.UserNameDepartment }).ToArray();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [Authorize(Roles = "Admin, Manager")]
        public ActionResult Department(string term)
        {
            // Titles must begin with the term, unlike the device, group and project lookups, which
            // match it anywhere in the field; the JSON carries Title instead of Text.
            var result = DeptRepo.All(true).Where(e => e.Title.StartsWith(term)).OrderBy(e => e.Title).ToList().Select(e => new { e.Id, e.Title }).ToArray();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [Authorize(Roles = "Admin, Manager, DepartmentManager")]
        public ActionResult Device(string term)
        {
            var result = DeviceRepo.All(true).Where(e => e.Name.Contains(term) || e.Ip.Contains(term) || e.SerialNumber.Contains(term)).OrderBy(e => e.Name).ToList().Select(e => new { e.Id, Text = string.Format("{0} ({1})", e.Name, e.SerialNumber ?? e.Ip) }).ToArray();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [Authorize(Roles = "Admin, Manager, DepartmentManager")]
        public ActionResult Location(string term)
        {
            // Several devices can share a location, and anonymous objects compare by value, so
            // Distinct collapses rows with the same Location into one entry; the key and the text
            // are the same string.
            var result = DeviceRepo.All(true).Where(e => e.Location.Contains(term)).OrderBy(e => e.Location).ToList().Select(e => new { e.Location, Text = e.Location }).Distinct().ToArray();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [Authorize(Roles = "Admin, Manager, DepartmentManager")]
        public ActionResult Group(string term)
        {
            var result = GroupRepo.All().Where(e => e.Name.Contains(term)).OrderBy(e => e.Name).ToList().Select(e => new { e.Id, e.Name }).ToArray();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [Authorize(Roles = "Admin, Manager, DepartmentManager")]
        public ActionResult Project(string term)
        {
            var result = ProjectRepo.All(true).Where(e => e.Name.Contains(term) || e.Code.Contains(term)).OrderBy(e => e.Name).ToList().Select(e => new { e.Id, Text = e.ToString() }).ToArray();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [Authorize(Roles = "Admin, Manager, DepartmentManager")]
        public ActionResult Project2(string term)
        {
            // Differs from Project only in the key it returns: the project code instead of the Id,
            // for forms that store codes.
            var result = ProjectRepo.All(true).Where(e => e.Name.Contains(term) || e.Code.Contains(term)).OrderBy(e => e.Name).ToList().Select(e => new { e.Code, Text = e.ToString() }).ToArray();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [Authorize(Roles = "Admin, Manager, DepartmentManager")]
        public ActionResult Project3(string term, long uid)
        {
            // A uid of 0 starts from an empty group list; any other uid has GroupEvaluate work out
            // that user's groups from the two repositories.
            GroupEvaluate evaluate = (uid == 0) ? new GroupEvaluate(new List<Group>()) : new GroupEvaluate(UserRepo, GroupRepo, uid);

            // With no user given, the group with Id 1 is set as Everyone, so the lookup returns
            // the projects reachable through that group.
            if (uid == 0)
                evaluate.Everyone = GroupRepo.Get(1);

            // Only active projects are offered here, whereas Project and Project2 return whatever
            // ProjectRepo.All(true) yields.
            var result = evaluate.Projects().Where(e => e.Active && (e.Name.Contains(term) || e.Code.Contains(term))).OrderBy(e => e.Name).ToList().Select(e => new { e.Code, Text = e.ToString() }).ToArray();

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [Authorize(Roles = "Admin, Manager, DepartmentManager")]
        public ActionResult Flow(string term)
        {
            var result = FlowRepo.All().Where(e => e.Name.Contains(term)).OrderBy(e => e.Name).ToList().Select(e => new { e.Id, e.Name }).ToArray();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [Authorize(Roles = "Admin, Manager, DepartmentManager")]
        public ActionResult Destination(string term)
        {
            // Only destinations whose Processing is Field are offered; others are left out even
            // when their name matches.
            var result = DestRepo.All().Where(e => e.Processing == ProcessingType.Field && e.Name.Contains(term)).OrderBy(e => e.Name).ToList().Select(e => new { e.Id, e.Name }).ToArray();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
