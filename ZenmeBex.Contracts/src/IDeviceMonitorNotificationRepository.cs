/*
 * Device monitor notifications kept through the base repository, with nothing added.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IDeviceMonitorNotificationRepository : IBaseRepository<DeviceMonitorNotification>
    {
    }
}
