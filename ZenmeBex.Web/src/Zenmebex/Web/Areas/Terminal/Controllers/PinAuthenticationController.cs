/*
 * Makes the Mfp area's PIN authentication controller reachable under the Terminal namespace
 * without changing what it does.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class PinAuthenticationController : ZenmeBex.Web.Areas.Mfp.Controllers.PinAuthenticationController
    {
        /// <summary>
        /// Forwards all five dependencies to the base constructor in the same order.
        /// </summary>
        public PinAuthenticationController(IGroupRepository groupRepo, IAuthenticationService authenticationService, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license) : base(groupRepo, authenticationService, deviceRepo, jobRepo, license)
        {
        }
    }
}
