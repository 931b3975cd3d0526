/*
 * Group repository that also removes a user from a group or inserts one.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IGroupRepository:IBaseRepository<Group>
    {
        void Remove(Group g, User u);

        void Insert(Group g, User u);
    }
}
