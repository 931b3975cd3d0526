/*
 * Stores secondary destinations and deletes a given set of them together.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class SecondaryDestinationRepository : BaseRepository<SecondaryDestination>, ISecondaryDestinationRepository
    {
        public SecondaryDestinationRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public void Delete(IEnumerable<SecondaryDestination> destinations)
        {
            Context.Set<SecondaryDestination>().RemoveRange(destinations);
            // Saving here writes every pending change on the context, not only these removals.
            Context.SaveChanges();
        }
    }
}
