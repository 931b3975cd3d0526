/*
 * Exposes the Mfp area's insufficient-rights controller under the Terminal namespace and adds no
 * behaviour of its own.
 */
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class InsufficientRightsController : ZenmeBex.Web.Areas.Mfp.Controllers.InsufficientRightsController
    {
        /// <summary>
        /// Passes its dependencies to the base constructor unchanged.
        /// </summary>
        public InsufficientRightsController(IDeviceRepository deviceRepository, IJobRepository jobRepository, LicenseInfo license) : base(deviceRepository, jobRepository, license)
        {
        }
    }
}
