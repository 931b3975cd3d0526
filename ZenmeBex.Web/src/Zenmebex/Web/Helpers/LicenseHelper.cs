/*
 * Compares the number of devices in the repository with the licensed limit, where the flag picks
 * the MFP limit or the network-device limit.
 */
using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Helpers
{
    public class LicenseHelper
    {
        private LicenseInfo License { get; set; }
        private IDeviceRepository DeviceRepo { get; set; }

        public LicenseHelper(LicenseInfo li, IDeviceRepository devRepo)
        {
            License = li;
            DeviceRepo = devRepo;
        }

        /// <summary>
        /// True only while the count is below the limit, e.g. a limit of 5 with 4 registered gives
        /// true and 5 gives false.
        /// </summary>
        public bool CouldAddDevice(bool mfps)
        {
            return (DeviceRepo.Count(mfps) < LicensedDeviceFor(mfps));
        }

        public bool HasLessLicenses(bool mfps)
        {
            return (DeviceRepo.Count(mfps) > LicensedDeviceFor(mfps));
        }

        private int LicensedDeviceFor(bool mfps)
        {
            return mfps ? License.Mfps : License.NetworkDevices;
        }
    }
}
