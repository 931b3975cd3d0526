/*
 * Terminal-area variant of the panel authentication controller, which forwards all dependencies
 * unchanged and adds a Kyocera page.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;
using System.Web.Mvc;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class AuthenticationController : Mfp.Controllers.AuthenticationController
    {
        public AuthenticationController(IGroupRepository groupRepo, IDeviceRepository deviceRepo, IJobRepository jobRepo, IAuthenticationService authService, IEventLogService eventService, LicenseInfo license, Config config)
            : base(groupRepo, deviceRepo, jobRepo, authService, eventService, license, config)
        {
        }

        public ActionResult Kyocera()
        {
            var h = AuthHelper.Get(Device.Ip);
            // The view model is built from the device's stored authentication when there is one,
            // otherwise from the device itself; __ is passed along to it.
            var m = h != null ? new WebAuthenticationViewModel(h, __) : new WebAuthenticationViewModel(Device, __);

            return View("Kyocera", m);
        }
    }
}
