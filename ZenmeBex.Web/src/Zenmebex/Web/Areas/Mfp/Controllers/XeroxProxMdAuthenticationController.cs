using ZenmeBex.Contracts;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    /// <summary>
    /// The XeroxProxMd sign-in: the single sign-on page (the card is read by the device, which passes the user's login).
    /// </summary>
    public class XeroxProxMdAuthenticationController : SingleSignOnAuthenticationController
    {
        public XeroxProxMdAuthenticationController(IGroupRepository groupRepo, IAuthenticationService service, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, service, deviceRepo, jobRepo, license)
        {
        }

        protected override string MirroredController => "SingleSignOnAuthentication";
    }
}
