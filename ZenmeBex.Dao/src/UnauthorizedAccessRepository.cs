/*
 * Stores records of unauthorized access and removes every record that carries a given value.
 */
using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class UnauthorizedAccessRepository : BaseRepository<UnauthorizedAccess>, IUnauthorizedAccessRepository
    {
        public UnauthorizedAccessRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Removes every access recorded with this value.
        /// </summary>
        public void Delete(string value)
        {
            // When no rows match, nothing is removed, but SaveChanges still runs and commits any
            // other pending changes on the context.
            Context.Set<UnauthorizedAccess>().RemoveRange(All().Where(e => e.Value == value));
            Context.SaveChanges();
        }
    }
}
