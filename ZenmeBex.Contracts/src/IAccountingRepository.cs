/*
 * Stores accounting records and returns statistics for those matching a filter.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IAccountingRepository : IBaseRepository<Accounting>
    {
        IList<AccObj> Statistics(AccFilter filter);
    }
}
