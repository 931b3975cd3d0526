/*
 * Project entity that is active on creation, holding a code, name, description and its groups.
 */
using System.Collections.Generic;

namespace ZenmeBex.Contracts.Entities {
    public class Project : IActiveEntity {
        public long   Id          { get; set; }
        public string Code        { get; set; }
        public string Name        { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; }

        public virtual ICollection<Group> Group { get; set; }
        
        public Project() {
            Active = true;
        }

        /// <summary>
        /// A project with code "P1" and name "Alpha" prints as "P1 (Alpha)".
        /// </summary>
        public override string ToString() {
            return $"{Code} ({Name})";
        }
    }
}
