/*
 * Stores which scan parameters each flow is configured with, and removes a batch of them at once.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class ScanParameterConfigurationRepository : BaseRepository<ScanParameterConfiguration>, IScanParameterConfigurationRepository
    {
        public ScanParameterConfigurationRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public void Delete(IEnumerable<ScanParameterConfiguration> conf)
        {
            // The whole batch is removed and saved in one call, so SaveChanges also commits any
            // other pending changes on the shared context.
            Context.Set<ScanParameterConfiguration>().RemoveRange(conf);
            Context.SaveChanges();
        }
    }
}
