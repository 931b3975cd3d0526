using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    /// <summary>
    /// The CardOrLoginAndPassword sign-in: the login and password page (the card is read by the device).
    /// </summary>
    public class CardOrLoginAndPasswordAuthenticationController : LoginAndPasswordAuthenticationController
    {
        public CardOrLoginAndPasswordAuthenticationController(IGroupRepository groupRepo, IAuthenticationService service, Config config, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, service, config, deviceRepo, jobRepo, license)
        {
        }

        protected override string MirroredController => "LoginAndPasswordAuthentication";
    }
}
