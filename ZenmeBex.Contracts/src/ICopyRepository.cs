/*
 * Copy repository: adds the copies of one job and a per-user list for data requests.
 */
using System.Linq;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface ICopyRepository : IBaseRepository<Copy>
    {
        IQueryable<Copy> GetForJob(Job job);

        IQueryable<Copy> GdprList(long userId);
    }
}
