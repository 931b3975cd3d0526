/*
 * Cluster node storage with the active-flag lookups and no members of its own.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IClusterNodeRepository : IActiveRepository<ClusterNode>
    {
    }
}
