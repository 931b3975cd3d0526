/*
 * Exposes the Mfp no-authentication controller in the Terminal area with no changes, passing the
 * group, device, job and user repositories, authentication service and license straight to the
 * base.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class NoAuthenticationAuthenticationController : Mfp.Controllers.NoAuthenticationAuthenticationController
    {
        public NoAuthenticationAuthenticationController(IGroupRepository groupRepo, IDeviceRepository deviceRepo, IJobRepository jobRepo, IUserRepository userRepo, IAuthenticationService authenticationService, LicenseInfo license)
            : base(groupRepo, deviceRepo, jobRepo, userRepo, authenticationService, license)
        {
        }
    }
}
