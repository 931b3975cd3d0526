/*
 * JbaOnboxConfiguration records through the generic base repository, with no additions.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IJbaOnboxRepository : IBaseRepository<JbaOnboxConfiguration>
    {
    }
}
