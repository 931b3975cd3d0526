using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    /// <summary>
    /// The LoginOrPin sign-in: the login and password page (its login half).
    /// </summary>
    public class LoginOrPinAuthenticationController : LoginAndPasswordAuthenticationController
    {
        public LoginOrPinAuthenticationController(IGroupRepository groupRepo, IAuthenticationService service, Config config, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, service, config, deviceRepo, jobRepo, license)
        {
        }

        protected override string MirroredController => "LoginAndPasswordAuthentication";
    }
}
