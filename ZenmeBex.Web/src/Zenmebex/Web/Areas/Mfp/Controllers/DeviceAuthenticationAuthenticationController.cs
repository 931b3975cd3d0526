using ZenmeBex.Contracts;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    /// <summary>
    /// The DeviceAuthentication sign-in: the single sign-on page (the device signs the user in and passes the login).
    /// </summary>
    public class DeviceAuthenticationAuthenticationController : SingleSignOnAuthenticationController
    {
        public DeviceAuthenticationAuthenticationController(IGroupRepository groupRepo, IAuthenticationService service, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
            : base(groupRepo, service, deviceRepo, jobRepo, license)
        {
        }

        protected override string MirroredController => "SingleSignOnAuthentication";
    }
}
