/*
 * Works out what a user may do and use by combining the defaults of the Everyone group with the
 * user's own groups. Permission bits and the flow, connector and project lists treat a group grant
 * as a toggle against the Everyone default, not as an addition. Interface takes the highest level
 * found, and ToAccessInfo gathers all of these into one AccessInfo. Everyone must be set before
 * evaluating, and only the constructors that take a user set it together with the user that
 * DefaultProject and User depend on.
 */
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.HelperObjects;

namespace ZenmeBex.Web.Helpers
{
    public class GroupEvaluate : IGroupEvaluate
    {
        public Group Everyone;
        private readonly User _user;
        private readonly IList<Group> _groups;

        public GroupEvaluate(params Group[] groups)
        {
            _groups = groups;
        }

        public GroupEvaluate(IList<Group> groups)
        {
            _groups = groups;
        }

        /// <summary>
        /// The group with id 1 is loaded as the Everyone group.
        /// </summary>
        public GroupEvaluate(IUserRepository userRepo, IGroupRepository groupRepo, long userId)
            : this(userRepo.Get(userId, 0), groupRepo.Get(1L)) { }

        public GroupEvaluate(User user, Group everyone)
        {
            Everyone = everyone;
            _user = user;
            // The user's groups are merged with the department's groups, and Distinct drops a
            // group reached both ways.
            var groups = user.Groups.ToList();
            groups.AddRange(user.Department.Groups);
            _groups = groups.Distinct().ToList();
        }

        /// <summary>
        /// The result is true when exactly one of Everyone and the user's groups grants the bit: if
        /// Everyone allows Copy and one of the user's groups also has the Copy bit, ShouldCopy
        /// returns false.
        /// </summary>
        private bool ShouldOperation(DeviceOperation op)
        {
            var everyone = Everyone.Operations & (int)op;
            return (everyone != 0 && _groups.All(e => (e.Operations & (int)op) == 0)) || (everyone == 0 && _groups.Any(e => (e.Operations & (int)op) != 0)); // everyone allowed but group not
        }

        public bool ShouldCopy()
        {
            return ShouldOperation(DeviceOperation.Copy);
        }

        public bool ShouldPrint()
        {
            return ShouldOperation(DeviceOperation.Print);
        }

        public bool ShouldScan()
        {
            return ShouldOperation(DeviceOperation.Scan);
        }
        public bool ShouldUseColor()
        {
            return ShouldOperation(DeviceOperation.Color);
        }

        public IList<ScanFlow> ScanFlows()
        {
            var groupFlows = _groups.SelectMany(e => e.Flows).ToList();
            // The result is the symmetric difference of the group flows and the Everyone flows:
            // Everyone {A, B} with groups {B, C} gives {A, C}, and Except and Union also drop
            // duplicates.
            var result = groupFlows.Except(Everyone.Flows).Union(Everyone.Flows.Except(groupFlows)).ToList();
            return result;
        }

        public IList<Destination> Connectors()
        {
            var connectors = _groups.SelectMany(e => e.Connectors).ToList();
            var result = connectors.Except(Everyone.Connectors).Union(Everyone.Connectors.Except(connectors)).ToList();
            return result;
        }

        public IList<Project> Projects()
        {
            var projects = _groups.SelectMany(e => e.Projects).ToList();
            var result = projects.Except(Everyone.Projects).Union(Everyone.Projects.Except(projects)).ToList();
            return result;
        }

        public Project DefaultProject()
        {
            Project defaultProject = null;
            var code = _user.Credentials.FirstOrDefault(e => e.Type == CredentialType.DefaultProject);
            if (code != null)
            {
                // Returns null when the user has no DefaultProject credential or when its code is
                // not among the evaluated projects.
                defaultProject = Projects().FirstOrDefault(e => e.Code == code.Value);
            }
            return defaultProject;
        }

        public WebInterface Interface()
        {
            // Picks the interface with the highest numeric value, starting from Everyone's:
            // Everyone at 1 with groups at 0 and 2 gives 2.
            return _groups.Aggregate(Everyone.Interface, (current, g) => (int)current < (int)g.Interface ? g.Interface : current);
        }

        public IList<Group> Groups()
        {
            return _groups;
        }

        public User User()
        {
            return _user;
        }

        /// <summary>
        /// Connectors counts only destinations that are not Cloud, while flows and projects count
        /// every evaluated entry.
        /// </summary>
        public AccessInfo ToAccessInfo()
        {
            return new AccessInfo
                {
                    Color = ShouldUseColor(),
                    Copy = ShouldCopy(),
                    Print = ShouldPrint(),
                    Scan = ShouldScan(),
                    Interface = Interface(),
                    Connectors = Connectors().Count(e => e.Type != DestinationTypes.Cloud),
                    Flows = ScanFlows().Count,
                    Projects = Projects().Count
                };
        }
    }
}
