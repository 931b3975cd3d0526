/*
 * Signs users in and out on a device's panel. Index routes each request by the device found for
 * it. A session that the device's own authentication left in AuthHelper under the device IP
 * becomes a logged-in user. Other configured methods go to their own {method}Authentication
 * controller. The Hp and Epson actions run a handshake kept in AuthHelper per device IP: Fill
 * merges the posted AuthenticationInfo into it, then SignIn resolves the user, persists the web
 * session and copies access rights back onto the handshake. Signout, Exit and EpsonExit end the
 * web session and, on Vendors.Epson panels, change the panel's state.
 */
using System;
using System.IO;
using System.Web.Mvc;
using ZenmeBex.Analyzer;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;
using ZenmeBex.Web.DeviceLayer;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class AuthenticationInfo
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string Pin { get; set; }
        public bool PrintAll { get; set; }

        /// <summary>
        /// True when nothing can sign in: there is no PIN and not both login and password. Login
        /// "jan" with an empty password counts as empty, so SignIn keeps the handshake's current
        /// user instead of looking one up.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Pin) && (string.IsNullOrEmpty(Login) || string.IsNullOrEmpty(Password));
        }
    }

    public class AuthenticationController : BaseAuthenticationController
    {
        private IAuthenticationService AuthenticationService { get; set; }

        private IEventLogService _eventService;

        public Config Config { get; set; }

        public AuthenticationController(IGroupRepository groupRepo, IDeviceRepository deviceRepo, IJobRepository jobRepo, IAuthenticationService authService, IEventLogService eventService, LicenseInfo license, Config config)
            : base(groupRepo, deviceRepo, jobRepo, license)
        {
            AuthenticationService = authService;
            _eventService = eventService;

            Config = config;
        } 
      

        public ActionResult Index(string operation = null)
        {
            // Both checks are needed: an authenticated identity of another principal type still
            // goes through the device routing below.
            if (User.Identity.IsAuthenticated && User is ZenmeBexPrincipal)
            {
                return RedirectToAction("index", DefaultController(operation));
            }

            if (Device != null)
            {
                if (Device.DeviceAuthentication)
                {
                    // Sessions are keyed by the device IP, not the caller's address. A user the
                    // device already signed in is logged in here by id and sent to the default
                    // controller for the operation.
                    var session = AuthHelper.Get(Device.Ip);

                    if(session != null && session.User != null)
                    {
                        var user = AuthenticationService.Login(session.User.Id);

                        PersistUserSession(user);
                        
                        return RedirectToAction("index", DefaultController(operation));
                    }
                    // Without a signed-in user, Vendors.HewlettPackardPro panels get the
                    // AuthenticationInfo page and every other vendor gets the
                    // DeviceAuthenticationProblem page.
                    if (Device.Vendor == Vendors.HewlettPackardPro)
                    {
                        return View("AuthenticationInfo");
                    }
                    else
                    {
                        return View("DeviceAuthenticationProblem");
                    }
                }
                if (Device.IsZenmeBexAuthentication())
                {
                    // The controller name is built from the method, so a device with method Pin
                    // goes to PinAuthentication's index.
                    return RedirectToAction("index", string.Format("{0}Authentication", Device.AuthenticationMethod));
                }
                ModelState.AddModelError("", string.Format(_("Device with IP {0} has invalid configuration. Please contact your administrator.").ToString(), Request.UserHostAddress));
                return View("WrongConfiguration");
            }
            ModelState.AddModelError("", string.Format(_("Device with IP {0} is unknown.").ToString(), Request.UserHostAddress));
            return View("UnknownDevice");
        }

        public ActionResult RemoteLogout(string login, string ip)
        {
            // With no IP, the sessions found by the login are dropped; otherwise only the one on
            // that device is. In the IP case the login is used only for the log line.
            var result = string.IsNullOrEmpty(ip) ? AuthHelper.RemoveByUser(login) : AuthHelper.Remove(ip);

            if(result) Log.Info("User {0} was externally logged out on device {1}.", login, ip);

            // Reachable by GET, and it answers OK only when a session was removed.
            return Json(new { Status = result ? "OK" :  "FAIL"}, JsonRequestBehavior.AllowGet);
        }

        public ActionResult Signout()
        {
            RemoveUserSession();
            // Devices that authenticate themselves go to Exit. The others return to their method's
            // sign-in page, where Index would also send them.
            if (Device.DeviceAuthentication)
            {
                return RedirectToAction("Exit");
            }
            return RedirectToAction("index", string.Format("{0}Authentication", Device.AuthenticationMethod));
        }

        public ActionResult Exit()
        {
            RemoveUserSession();
            // For Vendors.Epson the device layer moves the panel and the action returns no
            // content. An authenticated handshake sends the panel home; anything else is removed
            // and the panel shows the print-all screen.
            if (Device.Vendor == Vendors.Epson)
            {
                var session = AuthHelper.Get(Device.Ip);

                var layer = new EpsonLayer(Device);
                if (session != null && session.State == AuthenticationState.Authenticated)
                {
                    layer.ChangeScreen(ZenmeBex.Epson.Screen.home);
                }
                else
                {
                    AuthHelper.Remove(Device.Ip);
                    layer.ChangeScreen(ZenmeBex.Epson.Screen.print_all);
                }

                return null;
            }
            return View(Device);
        }

        /// <summary>
        /// The Epson panel's sign-out (_signout.epson): the user is signed out on the device too.
        /// </summary>
        public ActionResult EpsonExit()
        {
            var session = AuthHelper.Get(Device.Ip);
            // Only a handshake with a user is logged out on the panel and removed. Exit then ends
            // the web session in either case.
            if (session?.User != null)
            {
                new EpsonLayer(Device).RemoteLogout(session);
                AuthHelper.Remove(Device.Ip);
            }
            return Exit();
        }

        private AuthenticationHandshake LoadSessionWithoutTimeouted(string ip)
        {
            var session = AuthHelper.Get(Device.Ip);

            // Authenticated handshakes count for one minute. One authenticated 90 seconds ago is
            // removed and treated as absent, so Hp starts a fresh handshake instead of reusing a
            // finished sign-in.
            if (session != null && session.State == AuthenticationState.Authenticated && session.AuthenticatedAt < DateTime.Now.AddMinutes(-1))
            {
                AuthHelper.Remove(ip);
                session = null;
            }

            return session;
        }

        public ActionResult Hp()
        {
            var session = LoadSessionWithoutTimeouted(Device.Ip) ?? AuthHelper.Create(Device);

            // The context id comes from the web session. A missing entry leaves SessionId null.
            session.SessionId = Session["OXPd.AuthenticationContextId"]?.ToString();
            var model = new WebAuthenticationViewModel(session, __);

            // Vendors.HewlettPackard panels, unlike HewlettPackardPro, hide the exit button except
            // during card assignment.
            if (Device.Vendor == Vendors.HewlettPackard && session.State != AuthenticationState.CardAssignment)
            {
                ViewBag.ShowExit = false;
            }

            return View("Hp", model);
        }

        /// <summary>
        /// The HP panels' sign-in form: the device's authentication agent answers the device with
        /// the session's state.
        /// </summary>
        [HttpPost]
        public ActionResult Hp(AuthenticationInfo info)
        {
            var session = LoadSessionWithoutTimeouted(Device.Ip) ?? AuthHelper.Create(Device);
            return Json(SignIn(session, info) ? "ok" : "fail");
        }

        public ActionResult Epson()
        {
            // Any earlier web login is dropped before the form is shown. The device's handshake,
            // if there is one, fills the model; otherwise the model is built from the device
            // alone.
            RemoveUserSession();

            var session = AuthHelper.Get(Device.Ip);

            var model = session != null ? new WebAuthenticationViewModel(session, __) : new WebAuthenticationViewModel(Device, __);

            return View("LoginForm", model);
        }

        /// <summary>
        /// The Epson panel's sign-in form: the device is told of the signed-in user as of one who
        /// showed a card (Api/EpsonController).
        /// </summary>
        [HttpPost]
        public ActionResult Epson(AuthenticationInfo info)
        {
            // Unlike Hp, this reuses the existing handshake without the one-minute check.
            var session = AuthHelper.Get(Device.Ip) ?? AuthHelper.Create(Device);
            if (!SignIn(session, info))
            {
                return Json("fail");
            }
            new EpsonLayer(Device).RemoteLogin(session);
            return Json("ok");
        }

        /// <summary>
        /// Takes the form into the session and signs its user in at the device and here: the user
        /// whom the session's credentials name, the card of a card assignment then assigned to the
        /// user, or with no credentials given (the print-all prompt) the session's user. Returns
        /// false, the session failed, when no user is found or the login rules refuse the user.
        /// </summary>
        private bool SignIn(AuthenticationHandshake session, AuthenticationInfo info)
        {
            // Fill overwrites only the fields the form sent non-empty, so a PIN posted in an
            // earlier step stays while a later step adds login and password. PrintAll is always
            // replaced.
            session.Fill(info);
            if (!info.IsEmpty())
            {
                // A lookup happens only once the handshake holds complete credentials; otherwise
                // the user becomes null and the sign-in fails below. On a card assignment, the
                // user found gets the handshake's card.
                var user = session.IsComplete() ? AuthenticationService.Login(session.ToCredentialList()) : null;
                if (user != null && session.State == AuthenticationState.CardAssignment)
                {
                    AuthenticationService.AssignCard(user, session.CardId);
                }
                session.User = user;
            }
            // The handshake's own SignIn applies the login rules. A missing user or a refusal sets
            // the handshake's state to Failed.
            if (session.User == null || !session.SignIn(AuthenticationService.UserRepo(), GroupRepo.Get(1)))
            {
                session.State = AuthenticationState.Failed;
                return false;
            }
            // The web session is persisted first, and then the logged user's access rights are
            // copied onto the handshake.
            PersistUserSession(session.User);
            session.AccessInfo = LoggedUser.AccessInfo;
            return true;
        }
    }

    /// <summary>
    /// Extension methods for <see cref="AuthenticationHandshake" /> class
    /// </summary>
    public static class AuthenticationHandshakeHelper
    {
        /// <summary>
        /// Fills the authenticationhandshake with data received in <see cref="AuthenticationInfo" /> object
        /// </summary>
        /// <param name="session">Session to fill out with data</param>
        /// <param name="info">Input data</param>
        public static void Fill(this AuthenticationHandshake session, AuthenticationInfo info)
        {
            if (!string.IsNullOrEmpty(info.Pin)) session.Pin = info.Pin;
            if (!string.IsNullOrEmpty(info.Login)) session.Login = info.Login;
            if (!string.IsNullOrEmpty(info.Password)) session.Password = info.Password;

            session.PrintAll = info.PrintAll;
        }
    }
}
