/*
 * Scan parameter repository that adds a lookup by string key.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IScanParameterRepository : IBaseRepository<ScanParameter>
    {
        ScanParameter Get(string key);
    }
}
