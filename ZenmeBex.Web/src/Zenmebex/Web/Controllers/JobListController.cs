/*
 * Builds the paged job and copy reports, and the signed-in user's list of waiting jobs. Each
 * report builds its query step by step: first the period, then the state, then the owner, title,
 * device and department filters, each added only when its field is set. It then orders newest
 * first and pages the result. A department manager's query is narrowed to the department of the
 * signed-in user, taken from the ZenmeBexPrincipal.
 */
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;
using PagedList;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// The print jobs and the copies made of them, for the roles of the reports: a department
    /// manager sees the department's; everyone sees their own jobs waiting for release.
    /// </summary>
    [Authorize]
    public class JobListController : BaseController
    {
        private readonly IJobRepository _jobRepo;
        private readonly ICopyRepository _copyRepo;

        public JobListController(IJobRepository jobRepo, ICopyRepository copyRepo)
        {
            _jobRepo = jobRepo;
            _copyRepo = copyRepo;
        }

        /// <summary>
        /// Jobs received in the period whose state is one of the States flags, newest first.
        /// </summary>
        [Authorize(Roles = "Admin,Manager,DepartmentManager")]
        public ActionResult Index(JobListViewModel model)
        {
            // Both period bounds are inclusive. States is a bit mask: a job is kept when its
            // state's bits meet it. For example, States 6 keeps states valued 2 and 4 but not 1.
            var query = _jobRepo.All().Where(e => e.Received >= model.PeriodStart && e.Received <= model.PeriodEnd && ((int)e.State & model.States) != 0);
            if (User.IsInRole(WebInterface.DepartmentManager))
            {
                // Only the department id is taken, so the filter compares ids.
                var department = ((ZenmeBexPrincipal)User).User.Department.Id;
                query = query.Where(e => e.Owner.Department.Id == department);
            }
            // An owner id takes precedence over the owner text. The text matches part of either
            // the name or the surname.
            if (model.OwnerId > 0)
                query = query.Where(e => e.Owner.Id == model.OwnerId);
            else if (!string.IsNullOrEmpty(model.Owner))
                query = query.Where(e => e.Owner.Name.Contains(model.Owner) || e.Owner.Surname.Contains(model.Owner));
            if (!string.IsNullOrEmpty(model.Title))
                query = query.Where(e => e.Title.Contains(model.Title));

            // Without a page or page size, the first page and the controller's default size are
            // used.
            model.Jobs = query.OrderByDescending(e => e.Received).ToPagedList(model.Page ?? 1, model.PageSize ?? DefaultPageSize);
            return View(model);
        }

        /// <summary>
        /// Copies started in the period; States -1 takes every copy state.
        /// </summary>
        [Authorize(Roles = "Admin,Manager,DepartmentManager")]
        public ActionResult ActivityLog(CopyListViewModel model)
        {
            if (User.IsInRole(WebInterface.DepartmentManager))
            {
                // This overwrites any department chosen in the form, so a department manager only
                // sees copies from their own department. The DepartmentId filter below applies it.
                model.DepartmentId = ((ZenmeBexPrincipal)User).User.Department.Id;
            }
            var query = _copyRepo.All(e => e.Device, e => e.User).Include(e => e.User.Department)
                .Where(e => e.Started >= model.PeriodStart && e.Started <= model.PeriodEnd);
            // A negative States takes every state. Otherwise the state must be exactly equal, not
            // a bit mask as in the job list.
            if (model.States >= 0)
                query = query.Where(e => (int)e.State == model.States);
            if (model.OwnerId > 0)
                query = query.Where(e => e.User.Id == model.OwnerId);
            else if (!string.IsNullOrEmpty(model.Owner))
                query = query.Where(e => e.User.Name.Contains(model.Owner) || e.User.Surname.Contains(model.Owner));
            if (!string.IsNullOrEmpty(model.Title))
                query = query.Where(e => e.Job.Title.Contains(model.Title));
            if (model.DeviceId > 0)
                query = query.Where(e => e.Device.Id == model.DeviceId);
            else if (!string.IsNullOrEmpty(model.Device))
                query = query.Where(e => e.Device.Name.Contains(model.Device));
            if (model.DepartmentId > 0)
                query = query.Where(e => e.User.Department.Id == model.DepartmentId);
            else if (!string.IsNullOrEmpty(model.Department))
                query = query.Where(e => e.User.Department.Title.Contains(model.Department));

            model.Copies = query.OrderByDescending(e => e.Started).ToPagedList(model.Page ?? 1, model.PageSize ?? DefaultPageSize);
            return View(model);
        }

        /// <summary>
        /// The signed-in user's jobs waiting for release, as the panels offer them (Dashboard).
        /// </summary>
        public ActionResult MyJobs()
        {
            // The repository picks the jobs from the shared-spooler setting and the user. They are
            // sorted newest first here.
            var jobs = _jobRepo.Get(StaticHolder.Configuration.Print.UseSharedSpooler, ((ZenmeBexPrincipal)User).User).OrderByDescending(e => e.Received).ToList();
            return PartialView(jobs);
        }
    }
}
