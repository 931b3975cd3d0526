/*
 * Saves event log entries and hands out builders for a given source and level.
 */
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts
{
    public interface IEventLogService
    {
        void Create(Entities.EventLog log);

        EventLogBuilder Builder(EventSource source, EventLevel level);
    }
}
