/*
 * Event log storage with an extra Delete that takes a string.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IEventLogRepository : IBaseRepository<EventLog>
    {
        void Delete(string value);
    }
}
