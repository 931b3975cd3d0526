/*
 * Renders two fixed views, one for missing rights and one for license problems, and overrides the
 * access-rights check of its base controller so that it always passes.
 */
using System;
using System.Web;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Web.License;
using ZenmeBex.Web.Areas.Mfp.Models;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class InsufficientRightsController : BaseMfpController
    {
        public InsufficientRightsController(IDeviceRepository deviceRepository, IJobRepository jobRepository,
            LicenseInfo license)
            : base(deviceRepository, jobRepository, license)
        {
        }

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Like Index, this action takes no input and returns the default view for its action name.
        /// </summary>
        public ActionResult LicenseProblem()
        {
            return View();
        }

        protected override bool CheckAccessRights(Device device, AccessInfo accessInfo)
        {
            // Always OK, because we don't want to redirect this page
            return true;
        }
    }
}
