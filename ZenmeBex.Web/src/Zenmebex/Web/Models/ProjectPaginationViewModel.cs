namespace ZenmeBex.Web.Models
{
    public class ProjectPaginationViewModel : PaginationViewModel
    {
        private ProjectListViewModel Model { get; set; }
        public ProjectPaginationViewModel(ProjectListViewModel model)
        {
            Model = model;
            List = model.Projects;
        }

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
