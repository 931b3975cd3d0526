/*
 * Scan flow repository that adds a parameter lookup by key within one flow.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IScanFlowRepository : IBaseRepository<ScanFlow>
    {
        ScanParameter Parameter(string key, long flowId);
    }
}
