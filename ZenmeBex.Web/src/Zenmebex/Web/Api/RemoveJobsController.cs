using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// The files a printing node removes from its spooler: those of its deleted jobs, by job id.
    /// </summary>
    public class RemoveJobsController : ApiController
    {
        private IJobRepository JobRepo { get; set; }

        public RemoveJobsController(IJobRepository jobRepo)
        {
            JobRepo = jobRepo;
        }

        public IDictionary<long, string> Get(long nodeId)
        {
            return JobRepo.All().Where(e => e.Source.Id == nodeId && e.State == JobState.Deleted).Select(e => new { e.Id, e.DataFile }).ToDictionary(e => e.Id, e => e.DataFile);
        }
    }
}
