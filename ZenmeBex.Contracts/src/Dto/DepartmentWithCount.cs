/*
 * Flat view of a department's id, title and active flag, with an integer count.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts.Dto
{
    public class DepartmentWithCount
    {
        public long Id { get; set; }

        public string Title { get; set; }

        public bool Active { get; set; }

        public int Count { get; set; }
    }
}
