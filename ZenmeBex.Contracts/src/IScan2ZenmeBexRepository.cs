/*
 * Scan2ZenmeBex repository that adds the entries for one user.
 */
using System.Linq;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IScan2ZenmeBexRepository : IBaseRepository<Scan2ZenmeBex>
    {
        IQueryable<Scan2ZenmeBex> Get(User user);
    }
}
