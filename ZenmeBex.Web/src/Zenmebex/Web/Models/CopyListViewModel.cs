/*
 * Adds department and device filters and one page of copies to the shared list state, with States
 * starting at -1.
 */
namespace ZenmeBex.Web.Models
{
    using Contracts.Entities;
    using PagedList;

    /// <summary>
    /// Model that is sent to the view.
    /// </summary>
    public class CopyListViewModel : BaseListViewModel
    {
        public CopyListViewModel() {
            States = -1;
        }

        public string Department { get; set; }

        public long DepartmentId { get; set; }

        public string Device { get; set; }
        public long DeviceId { get; set; }

        /// <summary>
        /// This SortField hides the inherited one, so code that holds a BaseListViewModel reference
        /// reads the base property instead.
        /// </summary>
        public string SortField { get; set; } = "Def";

        public IPagedList<Copy> Copies { get; set; }
    }
}
