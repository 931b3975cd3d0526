/*
 * Root entity contract with a read-only long Id; repository include expressions are typed to it.
 */
namespace ZenmeBex.Contracts.Entities
{
    public interface IBaseEntity
    {
        long Id { get; }
    }
}
