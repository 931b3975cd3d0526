/*
 * Serves licensed devices through an HTTPS-authorized Web API and adds extension methods that keep
 * a device's last processed job-log number as text in its DeviceLogin field. The list action
 * filters on vendor and license value, while each single-device action uses IsLicensed and returns
 * null for an unknown or unlicensed device.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using Vendor = ZenmeBex.Contracts.Entities.Vendors;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Api
{
    [HttpsAuthorize]
    public class DeviceController : ApiController
    {
        private IDeviceRepository DeviceRepo { get; set; }

        public DeviceController(IDeviceRepository deviceRepo, LicenseInfo license)
        {
            DeviceRepo = deviceRepo;
        }

        public List<Device> Get()
        {
            // Leaves out every EpsonLfp device and every device whose license is NoLicense.
            return DeviceRepo.All().Where(e => e.Vendor != Vendor.EpsonLfp && e.License != MfpLicense.NoLicense).ToList();
        }

        public Device Get(long id)
        {
            Device device = DeviceRepo.Get(id);
            return (device == null || !device.IsLicensed()) ? null : device;
        }

        public Device Get(string ip)
        {
            Device device = DeviceRepo.GetByIp(ip);
            return (device == null || !device.IsLicensed()) ? null : device;
        }
    }

    public static class DeviceExtension
    {
        public static int SequentialNumber(this Device device)
        {
            int result = 0;
            // If DeviceLogin is missing or not numeric, TryParse leaves 0, so "42" gives 42 and
            // null or "abc" gives 0.
            int.TryParse(device.DeviceLogin, out result);
            return result;
        }

        public static void SequentialNumber(this Device device, int newValue)
        {
            device.DeviceLogin = newValue + "";
        }
    }
}
