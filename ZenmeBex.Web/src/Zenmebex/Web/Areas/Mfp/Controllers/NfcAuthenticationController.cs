using ZenmeBex.Contracts;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    /// <summary>
    /// The Nfc sign-in: the single sign-on page (the tag is read by the device, which passes the user's login).
    /// </summary>
    public class NfcAuthenticationController : SingleSignOnAuthenticationController
    {
        public NfcAuthenticationController(IGroupRepository groupRepo, IAuthenticationService service, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, service, deviceRepo, jobRepo, license)
        {
        }

        protected override string MirroredController => "SingleSignOnAuthentication";
    }
}
