/*
 * Handles sign-in at the device with a user name and password. It first checks the credentials
 * against the local user store. If that fails and AD is configured, it falls back to directory
 * authentication for users set up for it. On success the base class stores the user in the session
 * and redirects to the default controller; on failure the form is shown again with an error.
 */
using System.Linq;
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class LoginAndPasswordAuthenticationController : BaseAuthenticationController
    {
		protected IAuthenticationService Service { get; set; }

        private Config Config { get; set; }

        public LoginAndPasswordAuthenticationController(IGroupRepository groupRepo, 
                                                       IAuthenticationService service, 
                                                       Config config, 
                                                       IDeviceRepository deviceRepo, 
                                                       IJobRepository jobRepo, 
                                                       LicenseInfo license) 
                                                       : base(groupRepo, deviceRepo, jobRepo, license)
        {
            Service = service;
            Config = config;
        }

        // GET: Authentication
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Index(LoginPasswordViewModel model)
        {
            // A null user means the login failed. PersistUserSession has to run before the
            // redirect so the next controller sees a signed-in user.
            var user = Login(model);
            if (user != null)
            {
                PersistUserSession(user);
                return RedirectToAction("index", DefaultController());
            }
            ModelState.AddModelError(string.Empty, __("Your login attempt was not successful. Please try again."));
            return View(model);
        }

        /// <summary>
        /// The user of the entered login and password, or of the directory where the user signs in there.
        /// </summary>
        protected virtual User Login(LoginPasswordViewModel model)
        {
            var user = Service.Login(new Credential(CredentialType.Login, model.UserName), new Credential(CredentialType.Password, model.Password));
            // The first call needs both login and password to match. The fallback looks the user
            // up by login name alone. It uses the directory only when that user holds a GUID
            // credential. Users without one, or unknown names, stay null.
            if (user == null && Config.IsAdConfigured()) 
            {
                // login failed and AD authentication is configured
                var userToCheck = Service.Login(new Credential(CredentialType.Login, model.UserName));
                if (userToCheck != null && userToCheck.Credentials.Any(e => e.Type == CredentialType.GUID)) 
                {
                    // found user in Zenmebex database with setting for AD authentication
                    user = AdLoginHelper.Login(Config.Ads, userToCheck, model.UserName, model.Password);
                }
            }
            return user;
        }
    }
}
