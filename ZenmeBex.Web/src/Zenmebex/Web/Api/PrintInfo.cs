using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// A user's request about some of the user's jobs (api/Job POST and DELETE, api/Print): the
    /// listed jobs, or without a list all jobs of a state and queue. The services (006) send the
    /// user as User and the list as Jobs.
    /// </summary>
    public class PrintInfo
    {
        [JsonProperty("User")]
        public long UserId { get; set; }

        [JsonProperty("Jobs")]
        public long[] Ids { get; set; }

        public long QueueId { get; set; }

        public JobState State { get; set; }

        /// <summary>
        /// The device the jobs are printed on (api/Print).
        /// </summary>
        public string Ip { get; set; }

        public PrintOptions Options { get; set; }

        /// <summary>
        /// The jobs with the given ids that belong to the user; without ids, the jobs that api/Job
        /// lists for the state and queue.
        /// </summary>
        public IEnumerable<Job> Jobs(IJobRepository repository)
        {
            var ids = Ids;
            if (ids == null)
            {
                bool share = StaticHolder.Configuration.Print.UseSharedSpooler;
                return (State != JobState.Queued
                    ? repository.Get(share, new User { Id = UserId }, State)
                    : repository.Available(share).Where(e => e.Queue.Id == QueueId && e.State == State)).ToList();
            }
            return repository.All(e => e.Source, e => e.Owner)
                .Where(e => ids.Contains(e.Id) && e.Owner.Id == UserId)
                .ToList();
        }
    }
}
