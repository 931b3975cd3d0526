/*
 * Exposes the Mfp ID card authentication controller in the Terminal area with no changes, passing
 * every injected dependency straight to the base constructor.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class IdCardAuthenticationController : Mfp.Controllers.IdCardAuthenticationController
    {
        public IdCardAuthenticationController(IGroupRepository groupRepo, IAuthenticationService service, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, service, deviceRepo, jobRepo, license)
        {
        }
    }
}
