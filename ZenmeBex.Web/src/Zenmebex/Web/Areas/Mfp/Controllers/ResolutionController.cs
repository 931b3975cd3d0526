/*
 * Records a width and height sent for the controller's current device as its screen resolution,
 * reloading that device from the repository, saving it and answering with an empty response.
 */
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class ResolutionController : BaseMfpController
    {
        public ResolutionController(IDeviceRepository deviceRepository, IJobRepository jobRepository, LicenseInfo license)
            : base(deviceRepository, jobRepository, license)
        {
        }

        public ActionResult Update(int width, int height)
        {
            var device = DeviceRepository.Get(Device.Id, true);

            device.Resolution = ScreenResolutionHelper.Parse(width, height);

            Log.Info("Updating device {0} to resolution {1}", device, device.Resolution);

            DeviceRepository.Update(device);

            return new EmptyResult();
        }

        protected override bool CheckAccessRights(Device device, AccessInfo accessInfo)
        {
            // Access depends only on the controller's Device property being set and licensed; the
            // device and accessInfo arguments are not read.
            return Device != null && Device.IsLicensed();
        }
    }
}
