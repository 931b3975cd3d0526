/*
 * Lets a signed-in panel user browse the folders and files of the connectors their groups give
 * them, and print the chosen items on the device. Index and Print both start by loading the
 * connectors and fixing the current one through SetCurrentConnector, which stores it in
 * _currentStorage for the rest of the request. Index lists one page of the current folder through
 * a storage made by StorageFactory. Print starts PrintItems on a background task and redirects at
 * once to the confirmation page. PrintItems either picks existing spooled jobs or downloads each
 * item into a new job, then prints them all through PrintWrapper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Converter;
using ZenmeBex.Dao;
using ZenmeBex.Ipp;
using ZenmeBex.Storage;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    /// <summary>
    /// The panels' cloud printing: the user's connectors, their folders and files, and printing of
    /// the chosen files on the device.
    /// </summary>
    [MfpAuthorize]
    public class StorageController : BaseMfpController
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        private readonly IUserRepository _userRepo;

        private readonly IGroupRepository _groupRepo;

        protected readonly IDestinationRepository DestinationRepository;

        /// <summary>
        /// The connector the request works on (set by SetCurrentConnector).
        /// </summary>
        protected Destination _currentStorage;

        public StorageController(IUserRepository userRepo, IGroupRepository groupRepo, IDestinationRepository destinationRepository, IDeviceRepository deviceRepository, IJobRepository jobRepository, LicenseInfo license)
            : base(deviceRepository, jobRepository, license)
        {
            _userRepo = userRepo;
            _groupRepo = groupRepo;
            DestinationRepository = destinationRepository;
        }

        /// <summary>
        /// Returns true here; an override returning false makes Index show the whole listing
        /// unpaged.
        /// </summary>
        protected virtual bool SupportsPaging()
        {
            return true;
        }

        /// <summary>
        /// The connectors of the user's groups that a terminal can print from.
        /// </summary>
        protected virtual IList<Destination> LoadConnectors()
        {
            return new GroupEvaluate(_userRepo, _groupRepo, LoggedUser.Id).Connectors().Where(e => e.Type.IsVisibleOnTerminal()).OrderBy(e => e.Name).ToList();
        }

        /// <summary>
        /// Selects the model's connector among the available ones, or the first of them.
        /// </summary>
        protected void SetCurrentConnector(StorageViewModel model)
        {
            // An unknown or zero ConnectorId falls back to the first connector. With no
            // connectors, _currentStorage stays null and ConnectorId is left as it was.
            _currentStorage = model.AvailableConnectors.FirstOrDefault(e => e.Id == model.ConnectorId) ?? model.AvailableConnectors.FirstOrDefault();
            if (_currentStorage != null)
            {
                model.ConnectorId = _currentStorage.Id;
            }
        }

        protected string RequestUrl()
        {
            return Request.Url.GetLeftPart(UriPartial.Authority);
        }

        // GET: /Mfp/Storage/
        public ActionResult Index(StorageViewModel model)
        {
            model.AvailableConnectors = LoadConnectors();
            SetCurrentConnector(model);
            model.Items = new List<IStorageItem>();

            // Without a connector, or when the storage cannot connect, the view gets the empty
            // item list.
            if (_currentStorage != null)
            {
                IStorage storage = StorageFactory.CreateStorage(_currentStorage, LoggedUser, StaticHolder.Configuration.Print.UseSharedSpooler, JobRepository, RequestUrl());
                if (storage.CanConnect() && storage.PrepareConnection())
                {
                    var items = storage.Ls(storage.ParseParentItem(model.Parent), model.Search);
                    if (SupportsPaging())
                    {
                        var pageSize = ScreenResolutionHelper.JobItemsPerPage(Device.Resolution);
                        // Page is zero-based: page 2 with 8 items per page skips 16 items and
                        // takes the next 8.
                        items = items.Skip(model.Page * pageSize).Take(pageSize).ToList();
                    }
                    model.Items = items;
                    storage.Disconnect();
                }
            }
            return View(model);
        }

        /// <summary>
        /// Prints the chosen item (Id) or the selected ones (",id1,id2,") of the current folder.
        /// </summary>
        public ActionResult Print(StorageViewModel model)
        {
            model.AvailableConnectors = LoadConnectors();
            SetCurrentConnector(model);

            var po = model.ToPrintOptions();
            // Users without colour rights always print monochrome, whatever the form asked for.
            if (!LoggedUser.AccessInfo.Color)
                po.Color = ColorOption.Monochrome;

            // A single Id wins. Otherwise SelectedJobs such as ",12,15," gives the ids 12 and 15,
            // and its default "," gives no ids at all.
            var ids = string.IsNullOrEmpty(model.Id) ? model.SelectedJobs.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : new[] { model.Id };
            // Connector and URL are read here on the request thread, because RequestUrl reads
            // Request. The background task uses the captured values.
            var connector = _currentStorage;
            var url = RequestUrl();
            if (connector != null)
                Task.Factory.StartNew(() => PrintItems(connector, ids, model.Parent, po, url));
            // The redirect does not wait for printing; no result of PrintItems reaches the user.
            return RedirectToAction("PrintConfirmation", new { model.ConnectorId, model.Parent, model.ParentTitle });
        }

        public ActionResult PrintConfirmation(StorageViewModel model)
        {
            return View(model);
        }

        /// <summary>
        /// Runs off the request with its own context and unit of work, reloading user and device
        /// there. Failures are only logged.
        /// </summary>
        private void PrintItems(Destination connector, string[] ids, string parent, PrintOptions options, string url)
        {
            try
            {
                using (var ctx = new ZenmeBexDbContext())
                {
                    var unitOfWork = new UnitOfWork(ctx);
                    var user = unitOfWork.UserRepo.Get(LoggedUser.Id);
                    var device = unitOfWork.DeviceRepo.Get(Device.Id, true);
                    var shared = StaticHolder.Configuration.Print.UseSharedSpooler;
                    var storage = StorageFactory.CreateStorage(connector, user, shared, unitOfWork.JobRepo, url);
                    var jobs = new List<Job>();
                    // If the storage cannot connect, PrintJobs still runs, with the empty job
                    // list.
                    if (storage.CanConnect() && storage.PrepareConnection())
                    {
                        if (connector.Type == DestinationTypes.Spooler || connector.Type == DestinationTypes.SharedQ)
                        {
                            // Spooled jobs are printed as they are; only the user's listed ones.
                            jobs.AddRange(storage.Ls(null, true).Where(e => ids.Contains(e.Id)).Select(e => unitOfWork.JobRepo.Get(long.Parse(e.Id))));
                        }
                        else
                        {
                            // AddRange enumerates the lazy Select at once, so every Download
                            // finishes before Disconnect.
                            jobs.AddRange(ids.Select(id => Download(unitOfWork, storage, connector, id, parent, user)));
                        }
                        storage.Disconnect();
                    }
                    new PrintWrapper(unitOfWork, user, device).PrintJobs(jobs, options);
                }
            }
            catch (Exception e)
            {
                _log.Error(e, "Error during printing.");
            }
        }

        /// <summary>
        /// Downloads the item into a new job of the user, converted to PDF where it is not one.
        /// </summary>
        private Job Download(UnitOfWork unitOfWork, IStorage storage, Destination connector, string id, string parent, User user)
        {
            var item = storage.ParseListItem(id, parent);
            // For connector types that require it, the item's name is replaced by the title from
            // its detail.
            if (connector.Type.RequiresTitleReload())
            {
                item.Name = storage.Detail(item).Title;
            }
            // Some storages name the item only when they download it (Dropbox).
            var file = storage.DownloadItem(item);
            // The new job belongs to the user, starts Pending, keeps the original PDL and is
            // stamped with the current cluster node.
            var job = new Job { Owner = user, Pdl = Pdl.Original, Received = DateTime.Now, State = JobState.Pending, Title = item.Name, Source = ClusterNodeHelper.CurrentNode };
            // Data file name: the received time as 14 digits, a dash, the first 6 hex characters
            // of a new GUID, then the PDL's extension.
            job.DataFile = string.Format("{0:yyyyMMddHHmmss}-{1}.{2}", job.Received, Guid.NewGuid().ToString("N").Substring(0, 6), job.Pdl.ToExtension());
            // The check is case-sensitive, so a .PDF file also goes through the converter. A
            // converted copy is written to the spool path and the download deleted; a PDF is moved
            // there instead.
            if (!file.EndsWith(".pdf"))
            {
                DocumentConverterFactory.Convert(file, job.SpoolerPath());
                System.IO.File.Delete(file);
            }
            else
            {
                System.IO.File.Move(file, job.SpoolerPath());
            }
            // Saves the new job so that PrintItems can print it.
            unitOfWork.JobRepo.Update(job);
            _log.Debug("Job {0} ({1}) has been created", id, job.Title);
            return job;
        }

        /// <summary>
        /// Only printing rights count here, unlike the print-or-scan check of SimpleController.
        /// </summary>
        protected override bool CheckAccessRights(Device device, AccessInfo accessInfo)
        {
            return device.AllowPrint() && accessInfo.Print;
        }
    }
}
