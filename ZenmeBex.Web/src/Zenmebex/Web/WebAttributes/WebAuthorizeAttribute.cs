using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using NLog;
using ZenmeBex.Web.Areas.Account.Models;
using ZenmeBex.Web.Helpers.Authentication;
using Newtonsoft.Json.Linq;

namespace ZenmeBex.Web.WebAttributes {
    /// <summary>
    /// Custom made override of the build in Authorize attrbitue.
    /// </summary>
    public class WebAuthorizeAttribute : AuthorizeAttribute {

        #region Dependency Injection
        private readonly AuthenticationProvider _authenticationProvider;

        public WebAuthorizeAttribute() {
        }

        public WebAuthorizeAttribute(AuthenticationProvider authenticationProvider) {
            _authenticationProvider = authenticationProvider;
        }
        #endregion

        /// <summary>
        /// Validate and set up the user authentication.
        /// Overwrites the default action.
        /// </summary>
        /// <param name="filterContext"></param>
        public override void OnAuthorization(AuthorizationContext filterContext) {
            base.OnAuthorization(filterContext);
        }
    }
}
