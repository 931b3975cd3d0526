/*
 * Adds and removes group membership with raw SQL on the GroupUsers join table, using only the
 * group and user ids and bypassing the change tracker; each call then also saves any pending
 * tracked changes.
 */
using System.Data.Entity;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class GroupRepository : BaseRepository<Group>, IGroupRepository
    {
        public GroupRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public void Remove(Group g, User u)
        {
            Context.Database.ExecuteSqlCommand("DELETE FROM GroupUsers WHERE Group_Id={0} AND User_Id={1}", g.Id, u.Id);
            Context.SaveChanges();
        }

        public void Insert(Group g, User u)
        {
            Context.Database.ExecuteSqlCommand("INSERT INTO GroupUsers (Group_Id, User_Id) VALUES ({0}, {1})", g.Id, u.Id);
            Context.SaveChanges();
        }
    }
}
