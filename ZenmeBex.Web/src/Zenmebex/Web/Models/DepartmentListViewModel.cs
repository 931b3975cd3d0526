/*
 * Holds the page, name filter and department rows of a department list, plus group options for a
 * dropdown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Models
{
    public class DepartmentListViewModel
    {
        public int? Page { get; set; }

        public string Name { get; set; }

        public IList<DepartmentWithCount> Departments { get; set; }

        public List<SelectListItem> Groups { get; set; }

        public void AddGroups(List<Group> groups)
        {
            // No placeholder is added here. Each call replaces the list with one item per group,
            // valued by the group Id.
            Groups = new List<SelectListItem>();

            Groups.AddRange(groups.Select(g => new SelectListItem { Value = g.Id.ToString(), Text = g.Name }));
        }
    }
}
