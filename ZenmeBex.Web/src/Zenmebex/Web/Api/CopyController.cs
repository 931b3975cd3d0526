/*
 * Records a job done at a device outside the print flow. It resolves the posted device, owner and
 * project to stored entities, builds a new Copy with a linked processed Job, prices each
 * accounting from the device's price list, and saves the copy once. The only refusal is an unknown
 * device, which returns false; an unknown owner is booked to user 1.
 */
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;
using System.Linq;
using System.Web.Http;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// Accounting of jobs done at a device outside of ZenmeBex (copies, scans, prints counted by
    /// the device): the HP statistics agent, the Epson job log and the Konica Minolta counters
    /// post them here.
    /// </summary>
    [HttpsAuthorize]
    public class CopyController : BaseApiController
    {
        private Logger _log = LogManager.GetCurrentClassLogger();

        private ICopyRepository CopyRepo { get; set; }

        private IUserRepository UserRepo { get; set; }

        private IDeviceRepository DeviceRepo { get; set; }

        private IProjectRepository ProjectRepo { get; set; }

        public CopyController(ICopyRepository copyRepo, IUserRepository userRepo, IDeviceRepository deviceRepo, IProjectRepository projectRepo)
        {
            CopyRepo = copyRepo;
            UserRepo = userRepo;
            DeviceRepo = deviceRepo;
            ProjectRepo = projectRepo;
        }

        public bool Post([FromBody]Copy log)
        {
            // Devices are loaded together with their price lists, so ApplyPricelist below can use
            // them.
            var devices = DeviceRepo.All(true, e => e.PriceList);
            // A positive device id wins; an id of 0 falls back to matching by IP address.
            var device = log.Device == null ? null : log.Device.Id > 0 ? devices.FirstOrDefault(e => e.Id == log.Device.Id) : devices.FirstOrDefault(e => e.Ip == log.Device.Ip);
            if (device == null)
            {
                _log.Warn("Accounting from an unknown device {0} is not saved.", log.Device == null ? null : log.Device.Ip);
                return false;
            }

            // A positive owner id is looked up directly. Otherwise the first user with a Login
            // credential equal to JobOwner is used. An id that matches no user also falls through
            // to the default below.
            User owner = log.Owner > 0 ? UserRepo.Get(log.Owner) : UserRepo.All().FirstOrDefault(e => e.Credentials.Any(f => f.Type == CredentialType.Login && f.Value == log.JobOwner));
            if (owner == null)
            {
                _log.Info("Unknown user {0} ({1}). Using Administrator as default accounting.", log.JobOwner, log.Owner);
                owner = UserRepo.Get(1); // this is the Administrator
                // Keeps the unmatched name visible, e.g. owner "scanuser" and title "report"
                // become "scanuser: report".
                log.Title = string.Format("{0}: {1}", log.JobOwner, log.Title);
            }

            // The project is null when none is posted or no project matches the id or code.
            var project = log.Project == null ? null : log.Project.Id > 0 ? ProjectRepo.Get(log.Project.Id) : ProjectRepo.All().FirstOrDefault(e => e.Code == log.Project.Code);

            // A missing start time takes the finish time, and a copy posted as still Printing is
            // stored as Printed.
            var copy = new Copy()
            {
                Type = log.Type,
                Name = log.Name,
                Title = log.Title,
                JobOwner = log.JobOwner,
                Device = device,
                User = owner,
                Started = log.Started == default(System.DateTime) ? log.Finished : log.Started,
                Finished = log.Finished,
                State = log.State == CopyState.Printing ? CopyState.Printed : log.State,
                Project = project,
                Job = new Job()
                {
                    Title = log.Title,
                    Owner = owner,
                    Received = log.Finished,
                    State = JobState.ProcessedCopied,
                    Project = project
                }
            };
            // The posted accountings are reused and linked back to the new copy. The list must not
            // be null, because the loop reads it.
            copy.Accountings = log.Accountings;
            foreach (var accounting in copy.Accountings)
            {
                accounting.Copy = copy;
                // Without a price list the accountings are saved unpriced.
                if (device.PriceList != null)
                {
                    accounting.ApplyPricelist(device.PriceList);
                }
            }

            CopyRepo.Update(copy);
            return true;
        }
    }
}
