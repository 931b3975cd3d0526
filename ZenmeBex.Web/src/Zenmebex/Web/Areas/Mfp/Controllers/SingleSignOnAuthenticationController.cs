/*
 * Signs a user in from a login name alone. The name goes to the authentication service as a single
 * login credential. A match is stored in the session and redirected to the default controller. A
 * miss is logged and the form is shown again with an error.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.License;
using System.Web.Mvc;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class SingleSignOnAuthenticationController : BaseAuthenticationController
    {
        private readonly IAuthenticationService Service;

        public SingleSignOnAuthenticationController(IGroupRepository groupRepo, IAuthenticationService service, IDeviceRepository deviceRepo, IJobRepository jobRepo, LicenseInfo license)
               : base(groupRepo, deviceRepo, jobRepo, license)
        {
            this.Service = service;
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Login(string login)
        {
            User user = Service.Login(new Credential[] { new Credential(CredentialType.Login, login) });

            if (user != null)
            {
                PersistUserSession(user);
                return RedirectToAction("index", DefaultController(null));
            }

            Log.Warn("User with login {0} wasn't found!", login);
            // The empty key makes this a form-level error rather than one bound to a field.
            ModelState.AddModelError(string.Empty, __("Your login attempt was not successful. Please try again."));
            return View();
        }
    }
}
