using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// Signs in and out the users of the services (006): a card at a network card reader, a
    /// Konica Minolta panel's login, card or PIN, a mail's sender.
    /// </summary>
    [HttpsAuthorize]
    public class AuthenticationController : BaseApiController
    {
        private IAuthenticationService AuthService { get; set; }
        private IDeviceRepository DeviceRepo { get; set; }
        private IGroupRepository GroupRepo { get; set; }

        public AuthenticationController(IAuthenticationService authService, IDeviceRepository deviceRepo, IGroupRepository groupRepo)
        {
            AuthService = authService;
            DeviceRepo = deviceRepo;
            GroupRepo = groupRepo;
        }

        /// <summary>
        /// The user whom all the credentials name, or null. With the address of a device the user is
        /// signed in there as the HP card agent does: the login rules may refuse the user (403, the
        /// reason in the status line) or print all the user's jobs, as a card reader asks.
        /// </summary>
        public HttpResponseMessage Post([FromBody]AuthenticationInfo info)
        {
            var user = AuthService.Login(info.ToCredentials());
            if (user != null && !string.IsNullOrEmpty(info.Ip))
            {
                var device = DeviceRepo.GetByIp(info.Ip, true);
                if (device == null)
                {
                    return Refuse("Unknown device");
                }
                AuthenticationHandshake auth;
                try
                {
                    auth = AuthHelper.Create(device);
                }
                catch (Exception e)
                {
                    return Refuse(e.Message);
                }
                auth.User = user;
                auth.PrintAll = info.PrintAll == true;
                if (!auth.SignIn(AuthService.UserRepo(), GroupRepo.Get(1)))
                {
                    return Refuse("Rejected by Rule Based Engine");
                }
            }
            return Request.CreateResponse(user == null ? null : new User(user.Id, user.Name, user.Surname)
            {
                Credentials = user.Credentials.Select(e => new Credential(e.Type, e.Value)).ToList()
            });
        }

        /// <summary>
        /// Ends the user's session on the device.
        /// </summary>
        public bool Delete(long userId, string ip)
        {
            return AuthHelper.Remove(ip);
        }

        private HttpResponseMessage Refuse(string reason)
        {
            return new HttpResponseMessage(HttpStatusCode.Forbidden) { ReasonPhrase = reason };
        }
    }
}
