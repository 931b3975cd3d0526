/*
 * Exposes the Mfp login-and-password authentication controller under the Terminal area, passing
 * every dependency unchanged to the base and adding no behavior of its own.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class LoginAndPasswordAuthenticationController : Mfp.Controllers.LoginAndPasswordAuthenticationController
    {
        public LoginAndPasswordAuthenticationController(IGroupRepository groupRepo, IAuthenticationService authenticationService, Config config, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license) : base(groupRepo, authenticationService, config, deviceRepo, jobRepo, license)
        {
        }
    }
}
