/*
 * Shows terminal users a list of all users to pick from, sorted by surname and then name, but only
 * on devices set to no authentication.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Mfp.Models;
using ZenmeBex.Web.License;
using System.Linq;
using System.Web.Mvc;

namespace ZenmeBex.Web.Areas.Terminal.Controllers
{
    public class UserListAuthenticationController : Mfp.Controllers.UserListAuthenticationController
    {
        public UserListAuthenticationController(IGroupRepository groupRepo, IDeviceRepository deviceRepo, IJobRepository jobRepo, IUserRepository userRepo, IAuthenticationService authenticationService, LicenseInfo license) : base(groupRepo, deviceRepo, jobRepo, userRepo, authenticationService, license)
        {
        }

        public override ActionResult Index(int? page, string userFilter)
        {
            // Any other authentication method redirects to the authentication controller's index
            // instead of listing users.
            if (Device.AuthenticationMethod != AuthenticationMethods.NoAuthentication)
            {
                return RedirectToAction("index", "authentication");
            }

            // The view model starts with 0 and two nulls; its Users come from the base class's
            // _repository.All(0).
            var model = new AuthenticationViewModel(0, null, null) { Users = _repository.All(0).OrderBy(e => e.Surname).ThenBy(e => e.Name).ToList() };

            return View(model);
        }
    }
}
