/*
 * Deletes a destination after moving its jobs in state 16 to state 1 and detaching all of its jobs
 * from it.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class DestinationRepository : BaseRepository<Destination>, IDestinationRepository
    {
        public DestinationRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public override void Delete(Destination item)
        {
            Context.Database.ExecuteSqlCommand("UPDATE Jobs SET [State] = 1 WHERE [State] = 16 AND Queue_Id={0}", item.Id);
            // Must run after the state change, because that statement selects jobs by this
            // Queue_Id.
            Context.Database.ExecuteSqlCommand("UPDATE Jobs SET [Queue_Id] = NULL WHERE Queue_Id={0}", item.Id);
            base.Delete(item);
        }
    }
}
