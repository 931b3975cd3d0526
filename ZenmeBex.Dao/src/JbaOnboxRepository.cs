/*
 * Gives JbaOnboxConfiguration entities the base repository operations, with no members of its own.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class JbaOnboxRepository : BaseRepository<JbaOnboxConfiguration>, IJbaOnboxRepository
    {
        public JbaOnboxRepository(ZenmeBexDbContext context) : base(context)
        {
        }
    }
}
