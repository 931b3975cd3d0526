/*
 * Entity for a user group with its web interface, an operations number, a Dn and a location, plus
 * lists of users, departments, flows, connectors and projects.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities {
    public class Group : IBaseEntity {
        public long Id { get; set; }

        public string Name        { get; set; }
        public string Description { get; set; }
        public WebInterface Interface { get; set; }

        public int Operations { get; set; }
        public string Dn { get; set; }
        public string Location { get; set; }

        public virtual  IList<User>         Users       { get; set; }
        public virtual  IList<Department>   Departments { get; set; }
        public virtual  IList<ScanFlow> Flows       { get; set; }
        public virtual  IList<Destination> Connectors { get; set; }
        public virtual  IList<Project>      Projects    { get; set; }

        /// <summary>
        /// Every list starts empty, so a newly built group never has a null collection.
        /// </summary>
        public Group() {
            Users = new List<User>();
            Departments = new List<Department>();
            Flows = new List<ScanFlow>();
            Connectors = new List<Destination>();
            Projects = new List<Project>();
        }

        /// <summary>
        /// DefaultEveryone is one shared, mutable instance with the User interface and empty lists;
        /// a change to it is seen wherever it is used.
        /// </summary>
        public static Group DefaultEveryone = new Group {Interface = WebInterface.User};
    }
}
