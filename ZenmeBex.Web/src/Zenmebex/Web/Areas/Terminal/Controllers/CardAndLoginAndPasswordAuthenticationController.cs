/*
 * Terminal-area variant of the card, login and password sign-in. It only passes its dependencies
 * to the panel controller of the same name and adds no behaviour of its own.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class CardAndLoginAndPasswordAuthenticationController : Mfp.Controllers.CardAndLoginAndPasswordAuthenticationController
    {
        public CardAndLoginAndPasswordAuthenticationController(IGroupRepository groupRepo, IAuthenticationService service, Config config, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, service, config, deviceRepo, jobRepo, license)
        {
        }
    }
}
