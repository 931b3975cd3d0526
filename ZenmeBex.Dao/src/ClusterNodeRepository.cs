/*
 * Stores cluster nodes with soft delete and rejects a second active node with the same hostname.
 * Before a node is deactivated, the jobs sourced from it are updated.
 */
using System.Data;
using System.Data.Entity;
using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class ClusterNodeRepository : ActiveRepository<ClusterNode>, IClusterNodeRepository
    {
        public ClusterNodeRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public override void Update(ClusterNode item)
        {
            if (All().FirstOrDefault(e => e.Active && e.Hostname == item.Hostname && e.Id != item.Id) == null)
                base.Update(item);
            else
            {
                var hostname = item.Hostname;
                // For an existing node the entry is reset to Unchanged, so a later SaveChanges on
                // the shared context does not write the rejected hostname.
                if (item.Id != 0)
                    Context.Entry(item).State = EntityState.Unchanged;
                throw new NotUniqueException("Hostname", hostname);
            }
        }

        public override void Delete(ClusterNode item)
        {
            Context.Database.ExecuteSqlCommand("UPDATE Jobs SET [State]=4 WHERE Source_Id={0}", item.Id);
            base.Delete(item);
        }
    }
}
