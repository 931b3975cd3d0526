using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class ScanFlowRepository : BaseRepository<ScanFlow>, IScanFlowRepository
    {
        public ScanFlowRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        /// <summary>
        /// The parameter with this key that the flow is configured with, or null.
        /// </summary>
        public ScanParameter Parameter(string key, long flowId)
        {
            return Context.Set<ScanParameterConfiguration>()
                .Where(e => e.Flow.Id == flowId && e.Parameter.Key == key)
                .Select(e => e.Parameter)
                .FirstOrDefault();
        }
    }
}
