/*
 * Fluent builder for one event log entry. Each setter writes onto the single EventLog made in the
 * constructor and returns the builder, and Build returns that same object. Overloads that take an
 * id look up the user, device or node through the injected repositories.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using System.ComponentModel.DataAnnotations;

namespace ZenmeBex.Contracts
{
    public class EventLogBuilder
    {
        private IUserRepository _userRepo;

        private IDeviceRepository _devRepo;

        private IClusterNodeRepository _nodeRepo;

        private EventLog _log;

        public EventLogBuilder(IUserRepository userRepo, IDeviceRepository devRepo, IClusterNodeRepository nodeRepo)
        {
            // Created once, so AccessTime is the builder's creation time and repeated Build calls
            // return the same instance.
            _log = new EventLog();
            _userRepo = userRepo;
            _devRepo = devRepo;
            _nodeRepo = nodeRepo;
        }

        public EventLogBuilder Level(EventLevel level)
        {
            _log.Level = level;
            return this;
        }

        public EventLogBuilder Source(EventSource source)
        {
            _log.Source = source;
            return this;
        }

        public EventLogBuilder User(User user)
        {
            _log.User = user;
            return this;
        }

        public EventLogBuilder Device(Device device)
        {
            _log.Device = device;
            return this;
        }

        public EventLogBuilder Node(ClusterNode node)
        {
            _log.Node = node;
            return this;
        }

        public EventLogBuilder User(long id)
        {
            _log.User = _userRepo.Get(id);
            return this;
        }

        public EventLogBuilder Device(long id)
        {
            // Asks for active devices only, unlike the user lookup.
            _log.Device = _devRepo.Get(id, activeOnly: true);
            return this;
        }

        public EventLogBuilder Node(long id)
        {
            // The cast reaches the active-only Get, and it throws if the repository does not
            // implement IActiveRepository.
            _log.Node = ((IActiveRepository<ClusterNode>)_nodeRepo).Get(id, true);
            return this;
        }

        public EventLogBuilder Value(string value)
        {
            _log.Value = value;
            return this;
        }

        public EventLog Build()
        {
            return _log;
        }
    }
}
