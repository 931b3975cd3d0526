/*
 * Gives PriceList entities the base repository operations, with no members of its own.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class PriceListRepository : BaseRepository<PriceList>, IPriceListRepository
    {
        public PriceListRepository(ZenmeBexDbContext context) : base(context)
        {
        }
    }
}
