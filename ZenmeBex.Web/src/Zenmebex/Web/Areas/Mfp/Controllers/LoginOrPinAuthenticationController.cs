using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    /// <summary>
    /// The LoginOrPin sign-in: the login and password page; a PIN is entered as the login, with no password.
    /// </summary>
    public class LoginOrPinAuthenticationController : LoginAndPasswordAuthenticationController
    {
        public LoginOrPinAuthenticationController(IGroupRepository groupRepo, IAuthenticationService service, Config config, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, service, config, deviceRepo, jobRepo, license)
        {
        }

        protected override string MirroredController => "LoginAndPasswordAuthentication";

        protected override User Login(LoginPasswordViewModel model)
        {
            return string.IsNullOrEmpty(model.Password) ? Service.Login(new Credential(CredentialType.PIN, model.UserName)) : base.Login(model);
        }
    }
}
