/*
 * Stores Scan2ZenmeBex entries and lists the ones that belong to one user.
 */
using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class Scan2ZenmeBexRepository : BaseRepository<Scan2ZenmeBex>, IScan2ZenmeBexRepository
    {
        public Scan2ZenmeBexRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public IQueryable<Scan2ZenmeBex> Get(User user)
        {
            // Matches on the user's Id rather than the object, and the query stays deferred until
            // the caller enumerates it.
            return All().Where(e => e.User.Id == user.Id);
        }
    }
}
