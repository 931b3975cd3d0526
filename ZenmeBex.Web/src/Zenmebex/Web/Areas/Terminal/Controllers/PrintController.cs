/*
 * Serves the terminal's print-job list as JSON on top of the Mfp storage controller, without
 * paging. LoadConnectors puts two spooler queues ahead of the base connectors unless queues are
 * disabled in the print settings. Info selects the current connector from the posted model, opens
 * the matching storage and returns one job's detail. Delete removes either the single job named by
 * Id or every job listed in SelectedJobs, in both cases through a DeleteWrapper.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Storage;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Areas.Mfp.Controllers;
using ZenmeBex.Web.License;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using StorageController = ZenmeBex.Web.Areas.Mfp.Controllers.StorageController;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class PrintController : StorageController
    {
        public PrintController(IUserRepository userRepo, IGroupRepository groupRepo, IDestinationRepository destinationRepository, IDeviceRepository deviceRepository, IJobRepository jobRepository, LicenseInfo license) : base(userRepo, groupRepo, destinationRepository, deviceRepository, jobRepository, license)
        {
        }

        /// <summary>
        /// Tells the base StorageController that this terminal list does not page.
        /// </summary>
        protected override bool SupportsPaging()
        {
            return false;
        }

        protected override IList<Destination> LoadConnectors()
        {
            List<Destination> connectors = new List<Destination>();

            if (!StaticHolder.Configuration.Print.DisableQueues)
            {
                // The two spooler queues get the fixed ids -1 and -2 and are named by the
                // translated Waiting and Stop job states; they come before the base connectors.
                connectors.Add(new Destination { Id = -1, Type = DestinationTypes.Spooler, Name = __(JobState.Waiting) });
                connectors.Add(new Destination { Id = -2, Type = DestinationTypes.Spooler, Name = __(JobState.Stop) });
            }

            connectors.AddRange(base.LoadConnectors());

            return connectors;
        }

        public JsonResult Info(StorageViewModel model)
        {
            model.AvailableConnectors = LoadConnectors();
            SetCurrentConnector(model);

            // The storage is chosen by the connector that SetCurrentConnector just set, so the
            // connector list must be loaded first.
            IStorage storage = StorageFactory.CreateStorage(_currentStorage, LoggedUser, StaticHolder.Configuration.Print.UseSharedSpooler, JobRepository, RequestUrl());

            // Disconnect runs only when both CanConnect and PrepareConnection succeed; otherwise
            // the JobDetail that was posted is returned unchanged.
            if (storage.CanConnect() && storage.PrepareConnection())
            {
                var file = storage.ParseListItem(model.Id, model.Parent);
                model.JobDetail = storage.Detail(file);

                storage.Disconnect();
            }

            return Json(model.JobDetail, JsonRequestBehavior.AllowGet);
        }

        public JsonResult Delete(HomePrintViewModel model)
        {
            DeleteWrapper wrapper = new DeleteWrapper(JobRepository);
            // A positive Id deletes that one job; zero or a negative Id falls through to the
            // multi-select branch.
            if (model.Id > 0)
            {
                bool shared = StaticHolder.Configuration.Print.UseSharedSpooler;
                // The job is looked up only among those the repository returns for this user and
                // connector, under the shared-spooler setting, so an id outside that list deletes
                // nothing.
                var job = JobRepository.Get(shared, LoggedUser, model.Connector).FirstOrDefault(e => e.Id == model.Id);
 
                if (job != null)
                {
                    wrapper.Delete(job);
                }
                model.RemoveId();
            }
            else
            {

                bool shared = StaticHolder.Configuration.Print.UseSharedSpooler;
                // SelectedJobs is matched as a comma-delimited string: job 12 is deleted only if
                // ",12," occurs in it, so ",5,12," selects jobs 5 and 12 but not 1 or 2. Deletion
                // follows Received ascending.
                var jobs = JobRepository.Get(shared, LoggedUser, model.Connector).OrderBy(e => e.Received).ToList().Where(e => model.SelectedJobs.Contains(string.Format(",{0},", e.Id))).ToList();

                foreach (var job in jobs)
                {
                    wrapper.Delete(job);
                }

                model.SelectedJobs = null;
            }

            // The reply is true whether or not any job matched.
            return Json(true, JsonRequestBehavior.AllowGet);
        }

    }
}
