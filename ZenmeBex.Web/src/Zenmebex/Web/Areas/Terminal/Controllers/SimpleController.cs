/*
 * Places the Mfp simple screen controller in the Terminal area without changes, passing the
 * device, job, user, group, destination and scan-flow repositories and the license to the base.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    /// <summary>
    /// The simple screen that Xerox devices open (BaseMfpController.DefaultController).
    /// </summary>
    public class SimpleController : Mfp.Controllers.SimpleController
    {
        public SimpleController(IDeviceRepository deviceRepository, IJobRepository jobRepository, IUserRepository userRepo, IGroupRepository groupRepo, IDestinationRepository destRepo, IScanFlowRepository flowRepo, LicenseInfo license)
            : base(deviceRepository, jobRepository, userRepo, groupRepo, destRepo, flowRepo, license)
        {
        }
    }
}
