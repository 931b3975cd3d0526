/*
 * Wraps a project for editing. It passes through Id, Code, Name and Description and adds fields
 * for group assignment.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class ProjectViewModel
    {
        private Project Project { get; set; }

        public long Id => Project.Id;

        public string Code => Project.Code;

        public string Name => Project.Name;

        public string Description => Project.Description;

        public IEnumerable<Group> Groups { get; set; }

        public bool EnabledForEveryone { get; set; }

        public long[] SelectedGroups { get; set; }

        /// <summary>
        /// Leaves the wrapped project null, so the pass-through properties throw when read and only
        /// the group fields are usable.
        /// </summary>
        public ProjectViewModel()
        {
        }

        public ProjectViewModel(Project project)
        {
            Project = project;
        }
    }
}
