/*
 * Project storage on the active-flag repository contract, adding no members.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IProjectRepository : IActiveRepository<Project>
    {
    }
}
