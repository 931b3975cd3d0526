/*
 * Entity contract that adds a settable Active flag to the base Id.
 */
namespace ZenmeBex.Contracts.Entities
{
    public interface IActiveEntity : IBaseEntity
    {
        bool Active { get; set; }
    }
}
