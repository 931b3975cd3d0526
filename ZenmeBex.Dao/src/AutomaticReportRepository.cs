/*
 * Provides the generic BaseRepository storage for AutomaticReport entities with no added
 * behaviour.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class AutomaticReportRepository : BaseRepository<AutomaticReport>, IAutomaticReportRepository
    {
        public AutomaticReportRepository(ZenmeBexDbContext context) : base(context)
        {
        }
    }
}
