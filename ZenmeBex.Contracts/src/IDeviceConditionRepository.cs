/*
 * Device condition records through the base repository, with no members added.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IDeviceConditionRepository : IBaseRepository<DeviceCondition>
    {
    }
}
