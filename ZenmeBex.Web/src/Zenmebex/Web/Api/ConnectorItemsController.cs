/*
 * Lists and details the items of a connector destination for the signed-in user, and prints the
 * items the user picks. Every storage call goes through a storage built by StorageFactory from the
 * destination, the user, the shared-spooler setting and the request's base URL. Each request talks
 * to the storage only after CanConnect and PrepareConnection both succeed, and disconnects
 * afterwards. Printing turns each requested id into a Job, either looked up or downloaded into the
 * spooler as a PDF, and hands all the jobs to PrintWrapper for the device at the request's
 * address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Http;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Converter;
using ZenmeBex.Dao;
using ZenmeBex.Web.Api;
using ZenmeBex.Web.Helpers;
using System.Web;
using ZenmeBex.ScanBackend;

namespace ZenmeBex.Web.Api
{
    [HttpsAuthorize]
    public class ConnectorItemsController : ApiController
    {
        private IDestinationRepository _destRepo;
        private IJobRepository _jobRepo;
        private IUserRepository _userRepo;
        private User _loggedUser;
        /// <summary>
        /// Loads the user named by the request principal on first use and keeps it in _loggedUser
        /// for the rest of this controller instance. The cast throws if the principal is not a
        /// ZenmeBexPrincipal.
        /// </summary>
        private User LoggedUser
        {
            get
            {
                if (_loggedUser == null)
                {
                    var userId = ((ZenmeBexPrincipal)User).User.Id;
                    _loggedUser = _userRepo.Get(userId, 0);
                    var credentials = _loggedUser.Credentials;
                }
                return _loggedUser;
            }
        }
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        public ConnectorItemsController(IDestinationRepository destRepo, IJobRepository jobRepo, IUserRepository userRepo)
        {
            _destRepo = destRepo;
            _jobRepo = jobRepo;
            _userRepo = userRepo;
        }

        public IList<Storage.IStorageItem> Get(long connectorId, string parent)
        {
            IList<Storage.IStorageItem> result = null;
            // The parent is parsed before connecting, but it is listed only if both connection
            // checks pass; otherwise the answer is null, not an error.
            var storage = Storage.StorageFactory.CreateStorage(_destRepo.Get(connectorId), LoggedUser, StaticHolder.Configuration.Print.UseSharedSpooler, _jobRepo, RequestUrl());
            Storage.IStorageItem pitem = storage.ParseParentItem(parent);
            if (storage.CanConnect() && storage.PrepareConnection())
            {
                result = storage.Ls(pitem, null);
                storage.Disconnect();
            }
            return result;
        }

        public Storage.StorageItemDetail Get(long connectorId, string id, string parent)
        {
            Storage.StorageItemDetail result = null;
            var storage = Storage.StorageFactory.CreateStorage(_destRepo.Get(connectorId), LoggedUser, StaticHolder.Configuration.Print.UseSharedSpooler, _jobRepo, RequestUrl());
            if (storage.CanConnect() && storage.PrepareConnection())
            {
                // Unlike the listing, the item is parsed only after the connection is prepared.
                var item = storage.ParseListItem(id, parent);
                result = storage.Detail(item);
                storage.Disconnect();
            }
            return result;
        }

        public void Post([FromBody] Models.ConnectorItemsPrintRequest request)
        {
            var conn = _destRepo.Get(request.ConnectorId);
            try
            {
                // Printing uses its own context and unit of work, so the owner, the device and the
                // jobs are all read and saved through the same repositories.
                using (var db = new Dao.ZenmeBexDbContext())
                {
                    var uow = new Dao.UnitOfWork(db);
                    var user = uow.UserRepo.Get(LoggedUser.Id, 0);
                    // If no device has this address, dev is null and is passed to PrintWrapper as
                    // it is.
                    var dev = uow.DeviceRepo.GetByIp(request.DeviceIp, true);
                    var jobs = new List<Job>();
                    foreach (var itemId in request.Ids)
                    {
                        Job j;
                        // For these two types the ids name jobs that already exist. A non-numeric
                        // id throws FormatException, which is logged and rethrown below.
                        if (conn.Type == DestinationTypes.PopPrint || conn.Type == DestinationTypes.UploadRedirect)
                        {
                            // pre-defined jobs
                            j = uow.JobRepo.Get(int.Parse(itemId));
                        }
                        else
                        {
                            j = new Job(){
                                Owner = user,
                                Pdl = Pdl.Original,
                                Received = DateTime.Now,
                                State = JobState.Pending
                            };
                            // The name is the received time as 14 digits, a hyphen, the first 6
                            // hex characters of a new GUID and the PDL's extension, for example
                            // "<timestamp>-3f9a0c.<ext>".
                            j.DataFile = GenerateFilename(j.Received, j.Pdl);
                            // Download writes the file to the job's spooler path and returns the
                            // storage item, whose name becomes the job title.
                            var item = Download(conn, itemId, request.Parent, j.SpoolerPath());
                            j.Title = item.Name;
                            j.Source = ClusterNodeHelper.CurrentNode;
                            // Each new job is saved before any printing starts.
                            uow.JobRepo.Update(j);
                            _log.Debug("Job {0} ({1}) has been created", itemId, j.Title);
                        }
                        jobs.Add(j);
                    }
                    _log.Debug("Starting print.. {0} jobs", jobs.Count);
                    new PrintWrapper(uow, user, dev).PrintJobs(jobs, request.Options);
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Error during printing.");
                // A bare throw keeps the original stack trace, so the caller sees the first
                // failure after it is logged.
                throw;
            }
        }

        /// <summary>
        /// Downloads file from source destination and convert all files to pdf, if necessary.
        /// </summary>
        private Storage.IStorageItem Download(Destination currentStorage, string id, string parent, string datafile)
        {
            _log.Trace("Preparing download of file {0} from {1}", id, currentStorage.Name);
            var storage = Storage.StorageFactory.CreateStorage(currentStorage, LoggedUser, StaticHolder.Configuration.Print.UseSharedSpooler, null, RequestUrl());
            if (storage.CanConnect() && storage.PrepareConnection())
            {
                var item = storage.ParseListItem(id, parent);
                // For some destination types the listed name is replaced by the title that Detail
                // reports.
                if (DestinationTypesHelper.RequiresTitleReload(currentStorage.Type)){
                    item.Name = storage.Detail(item).Title;
                }
                var downloadFile = storage.DownloadItem(item);
                // The check is case-sensitive: a file ending in ".PDF" goes through the converter
                // rather than being moved.
                if (!downloadFile.EndsWith(".pdf"))
                {
                    // The converter writes the result to the spooler file, and the downloaded
                    // original is then deleted.
                    DocumentConverterFactory.Convert(downloadFile, datafile);
                    File.Delete(downloadFile);
                }
                else
                {
                    File.Move(downloadFile, datafile);
                }
                storage.Disconnect();
                return item;
            }
            // Returns null when the storage cannot be connected.
            return null;
        }

        private string GenerateFilename(DateTime received, Pdl pdl)
        {
            return string.Format("{0:yyyyMMddHHmmss}-{1}.{2}", received, Guid.NewGuid().ToString("N").Substring(0, 6), pdl.ToExtension());
        }

        private string RequestUrl()
        {
            // Keeps only the scheme, host and port of the request URI, dropping the path and
            // query.
            return Request.RequestUri.GetLeftPart(UriPartial.Authority);
        }
    }
}
