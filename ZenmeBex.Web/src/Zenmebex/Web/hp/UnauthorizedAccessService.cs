using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao;

namespace ZenmeBex.Web.hp
{
    /// <summary>
    /// Records an unknown card shown at a device's sign-in as an unauthorized access.
    /// </summary>
    public static class UnauthorizedAccessService
    {
        public static void Log(string value, long deviceId)
        {
            using (var db = new ZenmeBexDbContext())
            {
                new UnauthorizedAccessRepository(db).Update(new UnauthorizedAccess
                {
                    Value = value,
                    Source = UnauthorizedAccessSource.Authentication,
                    Device = new DeviceRepository(db).Get(deviceId)
                });
            }
        }
    }
}
