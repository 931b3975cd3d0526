/*
 * Exposes the Mfp card-or-PIN authentication controller in the Terminal area with no changes,
 * passing the repositories, authentication service and license straight to the base constructor.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class CardOrPinAuthenticationController : Mfp.Controllers.CardOrPinAuthenticationController
    {
        public CardOrPinAuthenticationController(IGroupRepository groupRepo, IAuthenticationService authenticationService, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, authenticationService, deviceRepo, jobRepo, license)
        {
        }
    }
}
