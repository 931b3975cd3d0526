/*
 * Serves the simple device panel: a start screen that lists print folders, per-queue job lists,
 * scan flow lists and details, and printing of chosen jobs. Every action finds the signed-in user
 * through AuthHelper by the device's IP address. GroupEvaluate turns that user's groups into the
 * connectors and scan flows shown. Index builds the folder list that JobList then opens.
 * StartPrint hands the chosen job ids to PrintJobs on a background task, which opens its own
 * database context instead of using the injected repositories.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.ScanBackend.Metadata;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using ZenmeBex.Dao;
using OXPd.Domain;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class SimpleController : BaseMfpController
    {
        IUserRepository _userRepo;
        IGroupRepository _groupRepo;
        IDestinationRepository _destRepo;
        IScanFlowRepository _flowRepo;

        public SimpleController( IDeviceRepository deviceRepository, IJobRepository jobRepository, IUserRepository userRepo, IGroupRepository groupRepo, IDestinationRepository destRepo, IScanFlowRepository flowRepo, LicenseInfo license)
            : base(deviceRepository, jobRepository, license)
        {
            _userRepo = userRepo;
            _groupRepo = groupRepo;
            _destRepo = destRepo;
            _flowRepo = flowRepo;
        }

        /// <summary>
        /// Access is granted when both device and user may print, or when both may scan; either
        /// pair alone is enough.
        /// </summary>
        protected override bool CheckAccessRights(Device device, AccessInfo accessInfo)
        {
            return (device.AllowPrint() && accessInfo.Print) || (device.AllowCapture() && accessInfo.Scan);
        }

        /// <summary>
        /// The user's AccessInfo is filled only when it is missing. It takes first the AccessInfo
        /// stored with the device's authentication, and otherwise computes one from the user's
        /// groups. Index and CheckAccessRights read it afterwards.
        /// </summary>
        protected override void LoadLoggedUser()
        {
            var authInfo = AuthHelper.Get(Device.Ip);
            LoggedUser = authInfo.User;
            if (LoggedUser.AccessInfo == null)
            {
                if (authInfo.AccessInfo != null)
                {
                    LoggedUser.AccessInfo = authInfo.AccessInfo;
                }
                else
                {
                    var group = new GroupEvaluate(_userRepo, _groupRepo, LoggedUser.Id);
                    LoggedUser.AccessInfo = group.ToAccessInfo();
                }
            }
        }

        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            base.OnActionExecuting(filterContext);
            ViewBag.Base = string.Format("{0}://{1}:{2}/mfp/", Request.Url.Scheme, Request.Url.Host, Request.Url.Port);

        }

        public ActionResult Index(string screen)
        {
            var userId = AuthHelper.Get(Device.Ip).User.Id;
            var directories = new List<PrintDirectory>();
            // Scan-only panels go straight to the capture screen and get no folders. If print,
            // cloud and scan are all hidden, the requested screen is kept unchanged.
            if (!ViewBag.ShowPrint && !ViewBag.ShowCloud && ViewBag.ShowScan)
            {
                screen = "capture";
            }
            else if (ViewBag.ShowPrint || ViewBag.ShowCloud)
            {
                // The fixed Waiting and Error folders come first unless queues are disabled in the
                // print configuration.
                if (!StaticHolder.Configuration.Print.DisableQueues)
                {
                    directories.Add(new PrintDirectory
                    {
                        State = JobState.Waiting,
                        Name = JobState.Waiting.ToString()
                    });
                    directories.Add(new PrintDirectory
                    {
                        State = JobState.Error,
                        Name = JobState.Error.ToString()
                    });
                }
                var acc = new GroupEvaluate(_userRepo, _groupRepo, userId);
                // Only PopPrint connectors of the user's groups become folders, in name order, and
                // only when at least one job with a selected destination waits in them.
                var qs = acc.Connectors().Where(e => e.Type == DestinationTypes.PopPrint).OrderBy(e => e.Name);

                var shared = StaticHolder.Configuration.Print.UseSharedSpooler;
                foreach (var connector in qs)
                {
                    // The available jobs are queried again for each connector, with the same
                    // shared-spooler switch that JobList uses.
                    var count = JobRepository.Available(shared).Count(e => e.Queue.Id == connector.Id && e.State == JobState.DestinationSelected);
                    if (count > 0)
                    {
                        directories.Add(new PrintDirectory
                        {
                            Id = connector.Id,
                            Name = connector.Name,
                            Count = count,
                            State = JobState.DestinationSelected
                        });
                    }
                }
                // Users or devices without scanning are kept on the print screen even when another
                // screen was requested.
                if (!Device.AllowCapture() || !LoggedUser.AccessInfo.Scan)
                {
                    screen = "print";
                }
            }
            // An empty or missing screen falls back to the menu.
            ViewBag.Screen = string.IsNullOrEmpty(screen) ? "menu" : screen;
            return View(directories);
        }

        /// <summary>
        /// DestinationSelected lists the jobs waiting in the connector with this id. Any other
        /// state lists the signed-in user's own jobs in that state, and id is then ignored.
        /// </summary>
        public ActionResult JobList(JobState state, long id)
        {
            var username = AuthHelper.Get(Device.Ip).User.Id;
            var model = new SimpleViewModel();
            var user = new User { Id = username };
            var shared = StaticHolder.Configuration.Print.UseSharedSpooler;
            // Jobs are ordered newest first. The list is materialized before the projection, which
            // keeps only id, title and received time.
            var jobs = (state == JobState.DestinationSelected
                ? JobRepository.Available(shared).Where(e => e.Queue.Id == id && e.State == state)
                : JobRepository.Get(shared, user, state)).OrderByDescending(e => e.Received).ToList().Select(e => new Job
            {
                Id = e.Id,
                Title = e.Title,
                Received = e.Received
            }).ToList();
            // Jobs is never null; an empty result gives a fresh empty list.
            model.Jobs = jobs.Count > 0 ? jobs : new List<Job>();

            // The title is the connector's name, or null if no destination has that id, or else
            // the translated state name.
            model.Title = state == JobState.DestinationSelected ?
                _destRepo.Get(id)?.Name :
                __(state.ToString());
            return View(model);
        }

        /// <summary>
        /// The new modifier hides a FlowList member of the base class. This one lists the enabled
        /// scan flows of the user's groups in their configured order.
        /// </summary>
        new public ActionResult FlowList()
        {
            var userId = AuthHelper.Get(Device.Ip).User.Id;
            var acc = new GroupEvaluate(_userRepo, _groupRepo, userId);
            var sfs = acc.ScanFlows()
                .Where(e => e.Enabled && e.Type == FlowType.ScanFlow).OrderBy(e => e.Order).Select(e => new ScanFlowFullDto(e));
            return View(sfs.ToList());
        }

        public ActionResult FlowDetail(long id)
        {
            var model = new FlowDetailViewModel(this, _flowRepo.Get(id));
            return View(model);
        }

        [HttpPostAttribute]
        public ActionResult StartPrint(PrintRequest request)
        {
            // The task is not awaited, so the view returns at once. The string PrintJobs returns
            // ends up only as the task's result and is never shown.
            Task<string> task = Task.Factory.StartNew(() => PrintJobs(request));
            return View();
        }

        /// <summary>
        /// Reloads user, device and the requested jobs through a fresh unit of work. Any exception
        /// is logged and its message returned; otherwise the result is "ok".
        /// </summary>
        private string PrintJobs(PrintRequest request)
        {
            try
            {
                using (var ctx = new ZenmeBexDbContext())
                {
                    var unit = new UnitOfWork(ctx);
                    var authInfo = AuthHelper.Get(Device.Ip);
                    var user = unit.UserRepo.Get(authInfo.User.Id, 0);
                    var current = unit.DeviceRepo.Get(Device.Id, true);
                    // Requested ids with no matching job are simply absent from the list.
                    var ids = request.LongJobs();
                    var jobs = unit.JobRepo.All().Where(e => ids.Contains(e.Id)).ToList();
                    var wrapper = new PrintWrapper(unit, user, current);
                    wrapper.PrintJobs(jobs, request.ToPrintOptions());
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during printing.");
                return e.Message;
            }


            return "ok";
        }

    }
}
