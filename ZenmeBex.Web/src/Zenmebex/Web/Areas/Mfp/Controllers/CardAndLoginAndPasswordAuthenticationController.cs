/*
 * Card-plus-login-and-password sign-in on the login-and-password pages, whose controller
 * MirroredController names. Login is overridden so that the typed user name and password go
 * through SessionLogin.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    /// <summary>
    /// The CardAndLoginAndPassword sign-in: the login and password page (the card is read by the device).
    /// </summary>
    public class CardAndLoginAndPasswordAuthenticationController : LoginAndPasswordAuthenticationController
    {
        public CardAndLoginAndPasswordAuthenticationController(IGroupRepository groupRepo, IAuthenticationService service, Config config, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, service, config, deviceRepo, jobRepo, license)
        {
        }

        protected override string MirroredController => "LoginAndPasswordAuthentication";

        protected override User Login(LoginPasswordViewModel model)
        {
            // Only login and password are set; the PIN stays empty and PrintAll stays false.
            return SessionLogin(Service, new AuthenticationInfo { Login = model.UserName, Password = model.Password });
        }
    }
}
