using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// A user's request about some of the user's jobs (api/Job POST and DELETE).
    /// </summary>
    public class PrintInfo
    {
        public long UserId { get; set; }

        public long[] Ids { get; set; }

        /// <summary>
        /// The jobs with the given ids that belong to the user.
        /// </summary>
        public IEnumerable<Job> Jobs(IJobRepository repository)
        {
            var ids = Ids ?? new long[0];
            return repository.All(e => e.Source, e => e.Owner)
                .Where(e => ids.Contains(e.Id) && e.Owner.Id == UserId)
                .ToList();
        }
    }
}
