/*
 * Provides the generic BaseRepository storage for DeviceMonitorNotification entities, adding no
 * behaviour of its own.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class DeviceMonitorNotificationRepository :  BaseRepository<DeviceMonitorNotification>, IDeviceMonitorNotificationRepository
    {
        public DeviceMonitorNotificationRepository(ZenmeBexDbContext context) : base(context)
        {
        }
    }
}
