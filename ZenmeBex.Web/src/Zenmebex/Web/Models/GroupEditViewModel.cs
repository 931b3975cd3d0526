/*
 * Backs group editing. The four operation flags are decoded from the group's bit mask and the
 * Allow flags from the everyone group, and ToOperations packs the edited flags back into a mask.
 * The relation methods compare the full Flows, Connectors and Projects lists with what a
 * GroupEvaluate built from this group and everyone returns. Items it returns are to be enabled, in
 * sorted order, and the remaining ones are to be disabled. These methods need the two-argument
 * constructor, which creates the evaluator, and the three lists must be assigned first.
 */
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Models
{
    /// <summary>
    /// Id and display title of one flow, connector or project row.
    /// </summary>
    public class RelationState
    {
        public long Id { get; set; }

        public string Title { get; set; }

        public RelationState(long id, string title)
        {
            Id = id;
            Title = title;
        }
    }

    public class GroupEditViewModel
    {
        /// <summary>
        /// Set only by the two-argument constructor; after the parameterless one it stays null.
        /// </summary>
        private GroupEvaluate _ge;

        public Group Group { get; set; }

        public bool Copy { get; set; } 

        public bool Print { get; set; } 

        public bool Scan { get; set; } 

        public bool Color { get; set; } 

        public bool AllowCopy { get; set; } 

        public bool AllowPrint { get; set; }

        public bool AllowScan { get; set; }

        public bool AllowColor { get; set; }

        public IList<ScanFlow> Flows { get; set; }

        public IList<Destination> Connectors { get; set; }

        public IList<Project> Projects { get; set; }

        public long[] AllowedFlows { get; set; }

        public long[] AllowedConnectors { get; set; }

        public long[] AllowedProjects { get; set; }

        public GroupEditViewModel()
        {
            
        }

        public GroupEditViewModel(Group group, Group everyone)
        {
            Group = group;

            // When everyone is null, the four Allow flags keep their default of false.
            SetOperations(everyone);

            _ge = new GroupEvaluate(new[] { Group })
            {
                Everyone = everyone
            };
        }

        private void SetOperations(Group everyone)
        {
            if (everyone != null)
            {
                AllowCopy = SetOperation(everyone, DeviceOperation.Copy);
                AllowPrint = SetOperation(everyone, DeviceOperation.Print);
                AllowScan = SetOperation(everyone, DeviceOperation.Scan);
                AllowColor = SetOperation(everyone, DeviceOperation.Color);
            }

            Copy = SetOperation(Group, DeviceOperation.Copy);
            Print = SetOperation(Group, DeviceOperation.Print);
            Scan = SetOperation(Group, DeviceOperation.Scan);
            Color = SetOperation(Group, DeviceOperation.Color);
        }

        /// <summary>
        /// A non-zero result from masking Operations with the operation's value means that
        /// operation is set.
        /// </summary>
        private static bool SetOperation(Group group, DeviceOperation operation)
        {
            return (group.Operations & (int)operation) != 0;
        }

        /// <summary>
        /// Bit weights are Copy 1, Print 2, Scan 4 and Color 8; for example, Copy and Scan checked
        /// gives 5. These weights must match the DeviceOperation values that SetOperation tests, or
        /// a save and reload will not round-trip.
        /// </summary>
        public int ToOperations()
        {
            return (Copy ? 1 : 0) + (Print ? 2 : 0) + (Scan ? 4 : 0) + (Color ? 8 : 0);
        }

        public IEnumerable<RelationState> FlowsToDisable()
        {
            // Set difference by Id: flows the evaluator returns are removed from Flows, and what
            // remains is to be disabled.
            return Flows.Except(_ge.ScanFlows(), new BaseComparer<ScanFlow>())
                .Select(e => new RelationState(e.Id, e.Name));
        }

        public IEnumerable<RelationState> FlowsToEnable()
        {
            return _ge.ScanFlows().OrderBy(e => e.Name)
                .Select(e => new RelationState(e.Id, e.Name));
        }

        public IEnumerable<RelationState> ConnectorsToDisable()
        {
            return Connectors.Except(_ge.Connectors(), new BaseComparer<Destination>())
                .Select(e => new RelationState(e.Id, e.Name));
        }

        public IEnumerable<RelationState> ConnectorsToEnable()
        {
            return _ge.Connectors().OrderBy(e => e.Name)
                .Select(e => new RelationState(e.Id, e.Name));
        }

        public IEnumerable<RelationState> ProjectsToDisable()
        {
            // Titles come from Project.ToString().
            return Projects.Except(_ge.Projects(), new BaseComparer<Project>())
                .Select(e => new RelationState(e.Id, e.ToString()));
        }

        public IEnumerable<RelationState> ProjectsToEnable()
        {
            // Projects to enable are sorted by Code rather than by name.
            return _ge.Projects().OrderBy(e => e.Code)
                .Select(e => new RelationState(e.Id, e.ToString()));
        }
    }

    /// <summary>
    /// Matches entities by Id alone, so two instances of the same entity count as equal in Except
    /// even when other fields differ.
    /// </summary>
    internal class BaseComparer<T> : IEqualityComparer<T> where T : IBaseEntity
    {
        public bool Equals(T x, T y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(T obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
