/*
 * Reuses the Mfp area's single sign-on authentication controller under the Terminal namespace, and
 * every action comes from the base class.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class SingleSignOnAuthenticationController : ZenmeBex.Web.Areas.Mfp.Controllers.SingleSignOnAuthenticationController
    {
        /// <summary>
        /// Only forwards the injected repositories, service and license to the base constructor.
        /// </summary>
        public SingleSignOnAuthenticationController(IGroupRepository groupRepo, IAuthenticationService service, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license) : base (groupRepo, service, deviceRepo, jobRepo, license )
        {
        }
    }
}
