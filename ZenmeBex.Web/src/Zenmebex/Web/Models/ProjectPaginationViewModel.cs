/*
 * Wraps every project of a ProjectListViewModel as one page of at least size 1, and builds
 * page-link route values from the name and code filters.
 */
using System;
using PagedList;

namespace ZenmeBex.Web.Models
{
    public class ProjectPaginationViewModel : PaginationViewModel
    {
        private ProjectListViewModel Model { get; set; }
        public ProjectPaginationViewModel(ProjectListViewModel model)
        {
            Model = model;
            // The list holds every project, so it is one page.
            List = model.Projects.ToPagedList(1, Math.Max(model.Projects.Count, 1));
        }

        /// <summary>
        /// The page size is ignored, so both overloads give the same route values.
        /// </summary>
        public override object RoutePars(int newpage, int size)
        {
            return RoutePars(newpage);
        }

        public object RoutePars(int newpage)
        {
            return new
            {
                Model.Name,
                Model.Code,
                Page = newpage
            };
        }
    }
}
