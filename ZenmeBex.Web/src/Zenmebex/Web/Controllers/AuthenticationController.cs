/*
 * Signs users in through a login form and signs them out. The submitted login and password are
 * checked by the authentication service first. If that check fails and directory login is
 * configured, the account is looked up by login alone, and only accounts that hold a GUID
 * credential are checked against the directory. A successful login gets a forms-authentication
 * cookie from the base controller. The user is then sent to a local return URL or to the
 * dashboard.
 */
using System;
using System.Linq;
using i18n;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using System.Web.Mvc;

namespace ZenmeBex.Web.Controllers
{
    public class AuthenticationController : BaseController
    {
		private IGroupRepository _groupRepo;
		private IAuthenticationService Service
        {
            get;
            set;
        }
        private Contracts.Configuration.Config Config { get; set; }

        public AuthenticationController(IAuthenticationService service, IGroupRepository groupRepo, Contracts.Configuration.Config config)
        {
            Service = service;
			_groupRepo = groupRepo;
            Config = config;
        }

        /// <summary>
        /// Shows the form and also handles its submission: users who are already signed in are
        /// redirected at once, before any credential is checked.
        /// </summary>
        public ActionResult Index(AuthenticationViewModel model)
        {
            if (User.Identity.IsAuthenticated)
            {
                // Url.IsLocalUrl limits redirects to paths on this site; any other return URL
                // falls through to the dashboard.
                if (!string.IsNullOrEmpty(model.ReturnUrl) && Url.IsLocalUrl(model.ReturnUrl))
                {
                    return Redirect(model.ReturnUrl);
                }
                return RedirectToAction("index", "dashboard");
            }

            // An empty login or password, as on the first visit, redisplays the form with no error
            // message.
            if (string.IsNullOrEmpty(model.User) ||
                string.IsNullOrEmpty(model.Password))
            {
                return View(model);
            }

            var login1 = Service.Login(new Credential(CredentialType.Login, model.User), new Credential(CredentialType.Password, model.Password));

            // The directory fallback runs only after the login and password check has returned
            // null.
            if (login1 == null && Config.IsAdConfigured() && !string.IsNullOrEmpty(model.Password))
            {
                try // try only if password is not empty
                {
                    var dbUser = Service.Login(new Credential(CredentialType.Login, model.User));

                    if (dbUser != null)
                    {
                        // Accounts without a GUID credential are never checked against the
                        // directory, so login1 stays null for them.
                        if (dbUser.Credentials.Any(e => e.Type == CredentialType.GUID))
                        {
                            login1 = AdLoginHelper.Login(this.Config.Ads, dbUser, model.User, model.Password);
                        }
                    }
                }
                catch (System.DirectoryServices.AccountManagement.PrincipalServerDownException ex)
                {
                    Log.Error(ex, "Server is down.");
                    ModelState.AddModelError("", __("Principal server is down."));
                    return View(model);
                }
            }

            if (login1 == null)
            {
                ModelState.AddModelError("", __("Credentials incorrect."));
                return View(model);
            }
			// The group with Id 1 is passed as the everyone group when the user's access is
			// evaluated for the ticket.
			var everyone = _groupRepo.Get(1);

            // A ticket that is not remembered lasts 20 minutes; RememberMe makes it last a year.
            CreateAuthenticationTicket(login1, everyone, model.RememberMe, 20);

            Log.Debug("User {0} (role: {1}) has been authenticated.", login1.UserName, login1.Interface);

            if (!string.IsNullOrEmpty(model.ReturnUrl) && Url.IsLocalUrl(model.ReturnUrl))
            {
                return Redirect(model.ReturnUrl);
            }
            return RedirectToAction("index", "dashboard");
        }

        public ActionResult LogOut()
        {
            if (User != null)
            {
                Log.Debug("User {0} has been logged out.", User.Identity.Name);
            }

            // Signing out clears the forms cookie, and "index" then shows the login form again.
            System.Web.Security.FormsAuthentication.SignOut();
            return RedirectToAction("index");
        }
    }
}
