/*
 * Holds a paged, filterable project list for one job. The pagination wrapper hands those projects
 * to the shared pager and builds its page links from the same model.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;
using PagedList;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Areas.Client.Models
{
    public class ProjectSelectionPagination : PaginationViewModel
    {
        private ProjectSelectionViewModel Model { get; set; }

        public ProjectSelectionPagination(ProjectSelectionViewModel model)
        {
            Model = model;
            List = model.Projects;
        }

        public override object RoutePars(int newpage, int newsize)
        {
            // Page links keep the current filter and read the job id from Job, not JobId, so Job
            // must be set.
            return new { filter = Model.Filter, jobId = Model.Job.Id, page = newpage, size = newsize };
        }
    }

    public class ProjectSelectionViewModel
	{
        public long JobId { get; set; }
		public Job Job { get; set; }
		public IPagedList<Project> Projects { get; set; }
		
		public int? Page { get; set; }
		public string Filter { get; set; }
		
	}

}
