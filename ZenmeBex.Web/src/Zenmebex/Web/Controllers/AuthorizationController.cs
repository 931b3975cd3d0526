using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao.Interfaces;
using ZenmeBex.Web.App_Start;
using System.Web.Mvc;

namespace ZenmeBex.Web.Controllers {
    public static class AuthorizationController {

        /// <summary>
        /// The implementation for the actions Print, Copy, Scanning and others
        /// </summary>
        /// <param name="deviceIp">Device IP (source as sender)</param>
        /// <param name="userId">User id/login name</param>
        /// <returns>ZenmeBex.Contracts.Model.AuthenticationResult which depict the result</returns>
        private static AuthenticationResult AuthenticationInner(string deviceIp, string userId, Vendors vendorType) {
            var device = ZenmeBexWebDependencyResolver.Get<IDevice>().GetDeviceByIp(deviceIp);
            var result = ZenmeBexWebDependencyResolver.Get<IAuthentication>().CompleteAuthentication(device, userId, vendorType);

            return new AuthenticationResult()
            {
                Response = result.ToString(),
            };
        }
    }
}
