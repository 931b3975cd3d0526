using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class DepartmentRepository : ActiveRepository<Department>, IDepartmentRepository
    {
        public DepartmentRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public override void Update(Department item)
        {
            // Titles must be unique among active departments.
            if (All().FirstOrDefault(e => e.Active && e.Title == item.Title && e.Id != item.Id) == null)
                base.Update(item);
            else
            {
                string dupe = item.Title;
                if (item.Id != 0)
                    Context.Entry(item).State = System.Data.EntityState.Unchanged;
                throw new NotUniqueException("Title", dupe);
            }
        }
    }
}
