/*
 * Lets a signed-in terminal user see the projects their groups grant and pick one as their default
 * billing code. Index builds the list through GroupEvaluate, ordered by code and then name.
 * SetDefault checks the chosen id against that same list before storing the project's code in the
 * user's DefaultProject credential.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Web.Areas.Terminal.Models;
using ZenmeBex.Web.Areas.Mfp.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using ZenmeBex.Web.License;
using System.Linq;
using System.Web.Mvc;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class ProjectController : BaseMfpController
    {
        private readonly IUserRepository _userRepo;
        private readonly ICredentialRepository _credRepo;
        private readonly IGroupRepository _groupRepo;

        public ProjectController(IUserRepository userRepo, ICredentialRepository credRepo, IGroupRepository groupRepo, IDeviceRepository deviceRepository, IJobRepository jobRepository, LicenseInfo license) : base(deviceRepository, jobRepository, license)
        {
            _userRepo = userRepo;
            _credRepo = credRepo;
            _groupRepo = groupRepo;
        }

        public ActionResult Index()
        {
            GroupEvaluate ge = new GroupEvaluate(_userRepo, _groupRepo, LoggedUser.Id);

            // The VersaLink flag and the current default project go to the view alongside the
            // sorted list.
            var viewModel = new ProjectsViewModel(
                ge.Projects().OrderBy(e => e.Code).ThenBy(e => e.Name).ToList(),
                LoggedUser.Id, // kvoli profilovemu kodu
                Device.IsVersaLink(),
                ge.DefaultProject());

            return View(viewModel);
        }

        public JsonResult SetDefault(long id)
        {
            // The credential is looked up and created with the principal's id, while GroupEvaluate
            // is built from LoggedUser.Id.
            long userId = (((ZenmeBexPrincipal)User)).Id;

            GroupEvaluate ge = new GroupEvaluate(_userRepo, _groupRepo, LoggedUser.Id);
            // Only a project granted to the user is accepted; any other id returns Success false
            // and writes nothing.
            Project p = ge.Projects().FirstOrDefault(e => e.Id == id);

            if (p != null)
            {
                // An existing DefaultProject credential of the user is reused, so a repeat call
                // changes its value; otherwise a new one is built carrying the project code.
                Credential c = _credRepo.All(e => e.User).FirstOrDefault(e => e.Type == CredentialType.DefaultProject && e.User.Id == userId) ?? new Credential(_userRepo.Get(userId), CredentialType.DefaultProject, p.Code);

                // Needed for the reused credential, which still holds the previous code.
                c.Value = p.Code;

                _credRepo.Update(c);

                return Json(new { Success = true, Message = __("Default billing code was set successfully!") });
            }

            return Json(new { Success = false, Message = __("Default billing code wasn't set!") });
        }

        /// <summary>
        /// Returning true lets any device and access info pass this controller's access check.
        /// </summary>
        protected override bool CheckAccessRights(Device device, AccessInfo accessInfo)
        {
            return true;
        }
    }
}
