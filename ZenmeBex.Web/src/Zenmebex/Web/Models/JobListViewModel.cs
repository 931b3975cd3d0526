namespace ZenmeBex.Web.Models
{
    using Contracts.Entities;
    using PagedList;

    /// <summary>
    /// Model that is sent to the view.
    /// </summary>
    public class JobListViewModel : BaseListViewModel
    {
        /// <summary>
        /// Job lists start with every state selected through JobStateHelper.All.
        /// </summary>
        public JobListViewModel() {
            States = JobStateHelper.All;
        }

        public IPagedList<Job> Jobs { get; set; }
    }
}
