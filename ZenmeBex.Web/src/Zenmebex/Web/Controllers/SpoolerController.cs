using System;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Converter;
using ZenmeBex.Ipp;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers
{
    /// <summary>
    /// Takes in the print jobs that the services receive (the LPD servers of ZenmeBex Service and
    /// of the printing nodes, mail to print): each becomes a job of its owner, held until the owner
    /// releases it at a device. Answers 0 for an accepted job, -1 for a refused one.
    /// </summary>
    public class SpoolerController : BaseController
    {
        private IAuthenticationService AuthService { get; set; }
        private IJobRepository JobRepo { get; set; }
        private IClusterNodeRepository NodeRepo { get; set; }
        private IDestinationRepository DestRepo { get; set; }

        public SpoolerController(IAuthenticationService authService, IJobRepository jobRepo, IClusterNodeRepository nodeRepo, IDestinationRepository destRepo)
        {
            AuthService = authService;
            JobRepo = jobRepo;
            NodeRepo = nodeRepo;
            DestRepo = destRepo;
        }

        /// <summary>
        /// A job of the printing queue: the queue's job is printed at once on the device id.
        /// </summary>
        [HttpPost]
        public JsonResult Index(long id, SpoolerAcceptJobModel model)
        {
            var job = Spool(model, false);
            if (job != null)
            {
                PrintPool.DirectQueue(id).AddJob(job.Id, new PrintOptions());
            }
            return Json(job != null ? 0 : -1);
        }

        [HttpPost]
        public JsonResult Accept(SpoolerAcceptJobModel model)
        {
            return Json(Spool(model, false) != null ? 0 : -1);
        }

        /// <summary>
        /// A document (mail body, attachment) that is converted to PDF first.
        /// </summary>
        [HttpPost]
        public JsonResult ConvertAndAccept(SpoolerAcceptJobModel model)
        {
            model.Pdl = Pdl.Pdf;
            return Json(Spool(model, true) != null ? 0 : -1);
        }

        /// <summary>
        /// The owner is the user whose login the job names. A printing node keeps the job's file
        /// (Filename is its name in the node's spooler); a job of this server is copied into the
        /// spooler now, as the caller removes its file when the call returns. A queue that names a
        /// PopPrint destination holds the job there.
        /// </summary>
        private Job Spool(SpoolerAcceptJobModel model, bool convert)
        {
            var job = new Job
            {
                Owner = AuthService.Login(new Credential(CredentialType.Login, model.User)),
                Title = model.Title,
                Pdl = model.Pdl,
                Received = DateTime.Now,
                State = JobState.Waiting,
                Source = model.NodeId > 0 ? NodeRepo.Get(model.NodeId) : ClusterNodeHelper.CurrentNode,
                Queue = DestRepo.All().FirstOrDefault(e => e.Type == DestinationTypes.PopPrint && e.Name == model.Queue)
            };
            if (job.Owner == null || job.Source == null)
            {
                Log.Warn("Job {0} of {1} from {2} ({3}) is refused: unknown user or node {4}.", model.Title, model.User, model.Hostname, model.SourceIp, model.NodeId);
                return null;
            }
            if (job.Queue != null)
            {
                job.State = JobState.DestinationSelected;
            }
            if (model.NodeId > 0)
            {
                job.DataFile = model.Filename;
            }
            else
            {
                job.DataFile = string.Format("{0:yyyyMMddHHmmss}-{1}.{2}", job.Received, Guid.NewGuid().ToString("N").Substring(0, 6), job.Pdl.ToExtension());
                if (convert)
                {
                    DocumentConverterFactory.Convert(model.Filename, job.SpoolerPath());
                }
                else
                {
                    System.IO.File.Copy(model.Filename, job.SpoolerPath());
                }
            }
            JobRepo.Update(job);
            Log.Info("Job {0} ({1}) of {2} has been spooled.", job.Id, job.Title, job.Owner.UserName);
            return job;
        }
    }
}
