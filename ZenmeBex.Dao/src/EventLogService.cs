using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Dao
{
    /// <summary>
    /// Event log service to create events.
    /// </summary>
    public class EventLogService : IEventLogService
    {
        private IEventLogRepository _eventRepo;
        private IUserRepository _userRepo;
        private IDeviceRepository _devRepo;
        private IClusterNodeRepository _nodeRepo;

        /// <summary>
        /// Constructor for EventLogService.
        /// </summary>
        /// <param name="eventRepo">Eventlog repo</param>
        public EventLogService(IEventLogRepository eventRepo, IUserRepository userRepo, 
            IDeviceRepository devRepo, IClusterNodeRepository nodeRepo)
        {
            // The four repositories are kept as passed in; nothing here checks them for null.
            _eventRepo = eventRepo;
            _userRepo = userRepo;
            _devRepo = devRepo;
            _nodeRepo = nodeRepo;
        }

        /// <summary>
        /// Get an eventlog builer with an predefined source and level.
        /// </summary>
        /// <returns>Eventlog builder</returns>
        public EventLogBuilder Builder(EventSource source, EventLevel level)
        {
            // The builder gets the user, device and node repositories, not the event repository;
            // saving still goes through Create.
            return new EventLogBuilder(_userRepo, _devRepo, _nodeRepo)
                .Source(source)
                .Level(level);
        }

        /// <summary>
        /// Create or update an eventlog entry.
        /// </summary>
        /// <param name="log">Eventlog entry</param>
        public void Create(Contracts.Entities.EventLog log)
        {
            // Update is used rather than an insert, so the same call stores a new entry or
            // overwrites an existing one.
            _eventRepo.Update(log);
        }
    }
}
