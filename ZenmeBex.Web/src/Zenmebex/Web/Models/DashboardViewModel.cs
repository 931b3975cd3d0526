/*
 * Carries dashboard counters, license info, daily stats and dropdown lists for choosing a project
 * and a workflow. TotalOperations adds prints, copies and scans on each read. AddProjects and
 * AddFlows each replace their list with a new one that starts with a placeholder entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Models
{
    public class DashboardViewModel
    {
        public int Devices { get; set; }
        public int Users { get; set; }
        public int Departments { get; set; }
        public int ScanFlows { get; set; }
        public List<SelectListItem> Projects { get; set; }
        public List<SelectListItem> Workflows { get; set; }

        public LicenseInfo License { get; set; }

        public IList<PerformanceStat> daysData { get; set; }

        public int Prints { get; set; }

        public int Copies { get; set; }

        public int Scans { get; set; }

        public int TotalOperations => Prints + Copies + Scans;

        public string DefProject { get; set; }

        public string DefFlow { get; set; }

        public int RemainingPages { get; set; }

        public void AddProjects(List<Project> projects)
        {
            // The placeholder has value "0". Calling this again discards earlier entries rather
            // than appending to them.
            Projects = new List<SelectListItem> {new SelectListItem {Text = "---", Value = "0"}};

            // For example, a project with code "42" named Sales gives value "42" and text "Sales
            // (42)".
            Projects.AddRange(projects.Select(p => new SelectListItem {Value = p.Code.ToString(), Text = p.Name + " (" + p.Code + ")"}));
        }

        public void AddFlows(List<ScanFlow> flows)
        {
            // Workflow items use the flow Id as value and the flow name as text, after the same
            // placeholder.
            Workflows = new List<SelectListItem> {new SelectListItem {Text = "---", Value = "0"}};

            Workflows.AddRange(flows.Select(f => new SelectListItem {Value = f.Id.ToString(), Text = f.Name}));
        }
    }
}
