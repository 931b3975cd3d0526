/*
 * Card-plus-PIN sign-in on the PIN pages, whose controller MirroredController names. Login is
 * overridden so that the typed PIN goes through SessionLogin.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    /// <summary>
    /// The CardAndPin sign-in: the PIN page (the card is read by the device).
    /// </summary>
    public class CardAndPinAuthenticationController : PinAuthenticationController
    {
        public CardAndPinAuthenticationController(IGroupRepository groupRepo, IAuthenticationService authenticationService, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, authenticationService, deviceRepo, jobRepo, license)
        {
        }

        protected override string MirroredController => "PinAuthentication";

        protected override User Login(PinViewModel model)
        {
            // Only the PIN is set, so login and password stay empty.
            return SessionLogin(Service, new AuthenticationInfo { Pin = model.Pin });
        }
    }
}
