using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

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
        /// Active devices with a panel application (mfp) or without one.
        /// </summary>
        public int Count(bool mfp)
        {
            return All().Select(e => e.Vendor).ToList().Count(e => VendorsHelper.HasEmbeddedTerminal(e) == mfp);
        }
    }
}
