/*
 * Holds the name and code filters, the requested page and the resulting projects for the project
 * list, without the shared period and sort settings of BaseListViewModel.
 */
namespace ZenmeBex.Web.Models
{
    using System.Collections.Generic;
    using Contracts.Entities;

    /// <summary>
    /// Model of the project list data
    /// </summary>
    public class ProjectListViewModel
    {
        public ProjectListViewModel() {
        }

        public int? Page { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public IList<Project> Projects { get; set; }
    }
}
