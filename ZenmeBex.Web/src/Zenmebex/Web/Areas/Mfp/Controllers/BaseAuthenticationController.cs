using System.IO;
using System.Security.Claims;
using System.Web.Mvc;
using Newtonsoft.Json;
using ZenmeBex.Dao;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.HelperObjects;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.License;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
    public class BaseAuthenticationController : BaseMfpController
    {
        protected IGroupRepository GroupRepo { get; set; }

        public BaseAuthenticationController(IGroupRepository groupRepo, IDeviceRepository deviceRepository, IJobRepository jobRepository, LicenseInfo license) :
            base(deviceRepository, jobRepository, license)
        {
            GroupRepo = groupRepo;
        }

        protected override bool CheckAccessRights(Device device, AccessInfo accessInfo)
        {
            return device != null && device.IsLicensed();
        }

        protected void PersistUserSession(User user)
        {
            if (System.IO.File.Exists(ScanPath()))
            {
                System.IO.File.Delete(ScanPath());
            }

            var time = Device.DeviceAuthentication || Device.AuthenticationMethod == AuthenticationMethods.Card ? 15 : 3;
            LoggedUser = CreateAuthenticationTicket(user, GroupRepo.Get(1), false, time);

            Log.Debug("User {0} has been authenticated on device {1}.", user.UserName, Device.Name);
        }

        /// <summary>
        /// The two-factor methods: the entered credentials join the device's session (the card the
        /// device read), whose user signs in once the session is complete.
        /// </summary>
        protected User SessionLogin(IAuthenticationService service, AuthenticationInfo info)
        {
            var session = AuthHelper.Get(Device.Ip);
            if (session == null)
            {
                return null;
            }
            session.Fill(info);
            return session.IsComplete() ? service.Login(session.ToCredentialList()) : null;
        }

        /// <summary>
        /// The controller whose sign-in pages this one shows: the controller of an authentication
        /// method that signs in like another (PIN, login and password, single sign-on) names it.
        /// </summary>
        protected virtual string MirroredController => null;

        protected override ViewResult View(string viewName, string masterName, object model)
        {
            if (MirroredController != null && (viewName == null || !viewName.StartsWith("~")))
            {
                viewName = string.Format("~/Areas/{0}/Views/{1}/{2}.cshtml", RouteData.DataTokens["area"], MirroredController, viewName ?? RouteData.GetRequiredString("action"));
            }
            return base.View(viewName, masterName, model);
        }

    }
}
