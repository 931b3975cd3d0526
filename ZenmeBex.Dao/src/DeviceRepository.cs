using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Dao
{
    public class DeviceRepository : ActiveRepository<Device>, IDeviceRepository
    {
        public DeviceRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public Device GetByIp(string ip, bool active = true)
        {
            return All(active).FirstOrDefault(e => e.Ip == ip);
        }

        /// <summary>
        /// An address may belong to one active device only; the device itself is excluded by
        /// its Id.
        /// </summary>
        public void CheckUniqueness(Device device)
        {
            if (All().Any(e => e.Ip == device.Ip && e.Id != device.Id))
                throw new NotUniqueException("Ip", device.Ip);
        }

        /// <summary>
        /// Active multifunction devices (full, print or capture licence), or else active plain
        /// printers (network device licence).
        /// </summary>
        public int Count(bool mfp)
        {
            return mfp
                ? All().Count(e => e.License == MfpLicense.Full || e.License == MfpLicense.Print || e.License == MfpLicense.Capture)
                : Count(MfpLicense.NetworkDevice);
        }

        /// <summary>
        /// Active devices that hold the licence.
        /// </summary>
        public int Count(MfpLicense license)
        {
            return All().Count(e => e.License == license);
        }
    }
}
