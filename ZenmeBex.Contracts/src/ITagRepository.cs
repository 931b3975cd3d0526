/*
 * Tag storage through the generic base repository, with no members added.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface ITagRepository : IBaseRepository<Tag>
    {
    }
}
