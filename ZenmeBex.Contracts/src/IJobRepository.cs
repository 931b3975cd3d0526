/*
 * Job repository. The Get overload defaults to JobState.Waiting for the user's jobs, and
 * AnonymizeData works per user id.
 */
using System.Linq;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IJobRepository : IBaseRepository<Job>
    {
        IQueryable<Job> Available(bool allFromServers);

        IQueryable<Job> Get(bool allFromServers, User user, JobState job = JobState.Waiting);

        void AnonymizeData(long userId);
    }
}
