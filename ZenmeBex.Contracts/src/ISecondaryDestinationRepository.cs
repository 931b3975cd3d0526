/*
 * Secondary destination repository that adds deletion of a whole collection at once.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface ISecondaryDestinationRepository : IBaseRepository<SecondaryDestination>
    {
        void Delete(IEnumerable<SecondaryDestination> destinations);
    }
}
