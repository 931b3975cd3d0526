using ZenmeBex.Contracts;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    /// <summary>
    /// The CardOrPin sign-in: the PIN page (the card is read by the device).
    /// </summary>
    public class CardOrPinAuthenticationController : PinAuthenticationController
    {
        public CardOrPinAuthenticationController(IGroupRepository groupRepo, IAuthenticationService authenticationService, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, authenticationService, deviceRepo, jobRepo, license)
        {
        }

        protected override string MirroredController => "PinAuthentication";
    }
}
