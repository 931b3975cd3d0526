/*
 * Web API controller over the job repository. It lists a user's or a queue's jobs as slim
 * title-and-date records, returns one job with a trimmed project, and deletes jobs in bulk.
 * Listing branches on the requested JobState: any state except Queued is queried by user, and
 * Queued is queried by queue. The shared-spooler flag is read from global configuration on every
 * call. Every delete entry point ends in Delete(PrintInfo), which keeps going after a failure on
 * one job and reports false if any job could not be removed.
 */
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Web.Http;

namespace ZenmeBex.Web.Api
{
    [HttpsAuthorize]
    public class JobController : BaseApiController
    {
        private Logger _log = LogManager.GetCurrentClassLogger();

        public IJobRepository JobRepo { get; set; }

        public JobController(IJobRepository jobRepo)
        {
            this.JobRepo = jobRepo;
        }

        public IEnumerable<Job> Get([FromUri]JobRequest request)
        {
            // Only the calling device's vendor matters here. Titles are XML-escaped for Lexmark
            // devices, and a caller with no auth record gets raw titles.
            var auth = AuthHelper.Get(ClientIp());
            bool isLex = auth != null && auth.Device.Vendor == Vendors.Lexmark;
            var user = new User { Id = request.User };
            bool share = StaticHolder.Configuration.Print.UseSharedSpooler;
            // ToList runs the repository query before the projection. The escaping and the slim
            // Job copies (Id, Title and Received only) are therefore built in memory, newest
            // first.
            return (request.Connector != JobState.Queued
                              ? JobRepo.Get(share, user, request.Connector)
                              : JobRepo.Available(share).Where(e => e.Queue.Id == request.Queue && e.State == request.Connector))
                          .OrderByDescending(e => e.Received)
                          .ToList()
                          .Select(e => new Job()
                          {
                              Id = e.Id,
                              Title = isLex ? SecurityElement.Escape(e.Title) : e.Title,
                              Received = e.Received
                          });
        }

        public Job Get(int id)
        {
            // Returns null when no job has this id. Otherwise it returns a detached copy that
            // leaves out the owner and other references, and keeps only the project's code,
            // description and name.
            Job job = JobRepo.All(e => e.Project).FirstOrDefault(e => e.Id == id);

            if (job != null)
            {
                Project project = null;

                if (job.Project != null)
                {
                    project = new Project()
                    {
                        Code = job.Project.Code,
                        Description = job.Project.Description,
                        Name = job.Project.Name,
                    };
                }

                job = new Job()
                {
                    Id = job.Id,
                    Pdl = job.Pdl,
                    Received = job.Received,
                    Title = job.Title,
                    State = job.State,
                    Project = project
                };
            }

            return job;
        }

	    public bool Post([FromBody]PrintInfo info)
	    {
		    return Delete(info);
	    }

	    public bool Delete(long userId, [FromUri]long[] ids)
	    {
		    PrintInfo info = new PrintInfo
		    {
				UserId = userId,
				Ids = ids
		    };

		    return Delete(info);
	    }

        public bool Delete([FromBody]PrintInfo info)
        {
            bool result = true;
            DeleteWrapper delWrap = new DeleteWrapper(JobRepo);

            _log.Info("Delete: {0}", info);
            foreach (var job in info.Jobs(JobRepo))
            {
                try
                {
                    delWrap.Delete(job);
                }
                catch (Exception e)
                {
                    _log.Error(e, "Unable to delete job {0}.", job.Id);
                    result = false;
                }
            }

            return result;
        }
    }

    public class JobRequest
    {
        public long User { get; set; }
        public JobState Connector { get; set; }
        public long Queue { get; set; }
    }
}
