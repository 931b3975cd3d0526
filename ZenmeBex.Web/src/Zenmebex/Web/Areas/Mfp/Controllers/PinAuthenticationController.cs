/*
 * Handles sign-in at the device with only a PIN. The posted PIN is checked by the authentication
 * service. A match stores the user in the session and redirects to the default controller; no
 * match shows the form again with a generic error.
 */
using System.Web.Mvc;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class PinAuthenticationController : BaseAuthenticationController
    {
        public IAuthenticationService Service { get; set; }

        public PinAuthenticationController(IGroupRepository groupRepo, 
                                           IAuthenticationService authenticationService,
                                            IDeviceRepository deviceRepo,
                                            IJobRepository jobRepo, 
                                            LicenseInfo license) :
                                           base(groupRepo, deviceRepo, jobRepo, license)
        {
            Service = authenticationService;
        }


        // GET: /Authentication/
        public ActionResult Index()
        {
            return View();
        }
        
        [HttpPost]
        public ActionResult Index(PinViewModel model)
        {
            // Null means no user has this PIN, which leads to the error branch below.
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
        /// The user of the entered PIN.
        /// </summary>
        protected virtual User Login(PinViewModel model)
        {
            // The PIN is the only credential sent, so it alone has to identify the user.
            return Service.Login(new Credential(CredentialType.PIN, model.Pin));
        }
    }
}
