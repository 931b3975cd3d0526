/*
 * Entity Framework storage for SNMP configurations, using only the base repository's operations.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class SnmpConfigRepository : BaseRepository<SnmpConfig>, ISnmpConfigRepository
    {
        public SnmpConfigRepository(ZenmeBexDbContext context) : base(context)
        {
        }
    }
}
