/*
 * Storage for automatic reports through the generic base repository, adding nothing.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IAutomaticReportRepository : IBaseRepository<AutomaticReport>
    {
    }
}
