/*
 * Shows the signed-in user's print queue on the device and lets them view, print or delete queued
 * jobs. Each action first gets the user's jobs from the job repository for the connector in the
 * model, using the shared-spooler setting. Printing runs on background tasks. Each task opens its
 * own database context, reloads user, device and jobs by id, and hands them to PrintWrapper. The
 * request then redirects to a confirmation page straight away. Access also requires that both the
 * device and the user allow printing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Dao;
using ZenmeBex.Ipp;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using ZenmeBex.Web.Mfp.Models;
using Job = ZenmeBex.Contracts.Entities.Job;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    [MfpAuthorize]
    public class PrintController : BaseMfpController
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        public PrintController(IDeviceRepository deviceRepository, IJobRepository jobRepository, LicenseInfo license) 
            : base(deviceRepository, jobRepository, license)
        {
        }

        protected virtual bool SupportsPaging()
        {
            return true;
        }

        // GET: /Mfp/Print/
        public ActionResult Index(HomePrintViewModel model)
        {
            // When queues are disabled, the Storage index replaces this page.
            if (StaticHolder.Configuration.Print.DisableQueues)
            {
                return RedirectToAction("Index", "Storage");
            }

            var usesharedspooler = StaticHolder.Configuration.Print.UseSharedSpooler;
            // Newest jobs come first.
            var jobs = JobRepository.Get(usesharedspooler, LoggedUser, model.Connector).OrderByDescending(e => e.Received).ToList();
            if (SupportsPaging())
            {
                var pageSize = ScreenResolutionHelper.JobItemsPerPage(Device.Resolution);
                var count = jobs.Count();
                // correct current page if needed
                while (model.Page * pageSize >= count)
                {
                    model.Page--;
                }
                model.Jobs = jobs.Skip(model.Page * pageSize).Take(pageSize).ToList();
                model.EnableNext = model.Page * pageSize + pageSize < count;
            }
            else
            {
                model.Jobs = jobs;
            }
            return View(model);
        }

        public ActionResult Detail(HomePrintViewModel model)
        {
            var usesharedspooler = StaticHolder.Configuration.Print.UseSharedSpooler;
            // JobDetail is null if the id is not among the user's jobs.
            model.JobDetail = JobRepository.Get(usesharedspooler, LoggedUser, model.Connector).FirstOrDefault(e => e.Id == model.Id);
            model.Id = 0;
            return View("Detail", model);
        }

        public ActionResult Print(HomePrintViewModel model)
        {
            var po = model.ToPrintOptions();
			// Users without colour rights get monochrome output, whatever they chose.
			if (!((ZenmeBexPrincipal)User).User.AccessInfo.Color)
                po.Color = ColorOption.Monochrome;

            // A positive Id prints that single job, and only if it is in the user's own queue.
            // Otherwise the comma-wrapped SelectedJobs list is printed.
            if (model.Id > 0)
            {
                var usesharedspooler = StaticHolder.Configuration.Print.UseSharedSpooler;
                if (JobRepository.Get(usesharedspooler, LoggedUser, model.Connector).Any(e => e.Id == model.Id))
                    Task.Factory.StartNew(() => PrintJob(model.Id, po));
            }
            else
                Task.Factory.StartNew(() => PrintJobs(model, po));
            return RedirectToAction("PrintConfirmation");
        }

        public ActionResult PrintConfirmation()
        {
            var pcm = new PrintConfirmationModel {
                PrintViewModel = new HomePrintViewModel(),
                DeviceId = Device.Id,
                UserId = ((ZenmeBexPrincipal)User).Id,
                Timestamp = DateTime.Now.Ticks
            };
            return View(pcm);
        }

        public ActionResult Delete(HomePrintViewModel model)
        {
            var dw = new DeleteWrapper(JobRepository);
            if (model.Id > 0)
            {
                var usesharedspooler = StaticHolder.Configuration.Print.UseSharedSpooler;
                var job = JobRepository.Get(usesharedspooler, LoggedUser, model.Connector).FirstOrDefault(e => e.Id == model.Id);
                if (job != null)
                    dw.Delete(job);
                model.RemoveId();
            }
            else
            {
                var usesharedspooler = StaticHolder.Configuration.Print.UseSharedSpooler;
                // SelectedJobs holds ids with a comma on each side, such as ",3,7,". Matching on
                // ",id," keeps id 3 from also matching 13 or 31.
                var jobs = JobRepository.Get(usesharedspooler, LoggedUser, model.Connector).OrderBy(e => e.Received).ToList().Where(e => model.SelectedJobs.Contains($",{e.Id},")).ToList();
                foreach (var job in jobs)
                {
                    dw.Delete(job);
                }
                // The model becomes the redirect's route values, so clearing the id or the
                // selection keeps them out of the next Index request.
                model.SelectedJobs = null;
            }
            return RedirectToAction("Index", model);
        }

        /// <summary>
        /// Runs on a background task whose return value is never read. Exceptions are logged here
        /// and do not reach the request. With all set, every queued job is printed; otherwise only
        /// those in SelectedJobs are printed, oldest first.
        /// </summary>
        private string PrintJobs(HomePrintViewModel model, PrintOptions options, bool all = false)
        {
            try
            {
                // A separate context and UnitOfWork are opened so this work uses its own
                // repositories, not the request's.
                using (var ctx = new ZenmeBexDbContext())
                {
                    var unitOfWork = new UnitOfWork(ctx);
                    var user = unitOfWork.UserRepo.Get(LoggedUser.Id);
                    var device = unitOfWork.DeviceRepo.Get(Device.Id, true);
                    var usesharedspooler = StaticHolder.Configuration.Print.UseSharedSpooler;
                    var jobs = unitOfWork.JobRepo.Get(usesharedspooler, user, model.Connector).OrderBy(e => e.Received).ToList();
                    if (!all)
                    {
                        jobs = jobs.Where(e => model.SelectedJobs.Contains($",{e.Id},")).ToList();
                    }
                    var pw = new PrintWrapper(unitOfWork, user, device);
                    pw.PrintJobs(jobs, options);
                }
            }
            catch (Exception e)
            {
                _log.Error(e, "Error during printing.");
            }
            return "ok";
        }

        private string PrintJob(long id, PrintOptions options)
        {
            try
            {
                using (var ctx = new ZenmeBexDbContext())
                {
                    var unitOfWork = new UnitOfWork(ctx);
                    // The id was checked against the user's queue before this task started.
                    var job = unitOfWork.JobRepo.Get(id);
                    var user = unitOfWork.UserRepo.Get(LoggedUser.Id);
                    var device = unitOfWork.DeviceRepo.Get(Device.Id, true);
                    var pw = new PrintWrapper(unitOfWork, user, device);
                    pw.PrintJob(job, options);
                }
            }
            catch (Exception e)
            {
                _log.Error(e, "Error during printing.");
            }
            return "ok";
        }

        public ActionResult PrintAll(HomePrintViewModel model)
        {
            var po = model.ToPrintOptions();
            if (!((ZenmeBexPrincipal)User).User.AccessInfo.Color)
                po.Color = ColorOption.Monochrome;
            Task.Factory.StartNew(() => PrintJobs(model, po, true));
            return RedirectToAction("PrintConfirmation");
        }

        /// <summary>
        /// Printing needs both the device's print permission and the user's print right.
        /// </summary>
        protected override bool CheckAccessRights(Device device, AccessInfo accessInfo)
        {
            return device.AllowPrint() && accessInfo.Print;
        }
    }
}
