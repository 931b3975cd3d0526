/*
 * Replaces the MVC authorization filter's default unauthorized result with a redirect to the
 * app-relative path named by the route's area data token, so area Admin gives ~/Admin.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace ZenmeBex.Web.Helpers
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class MfpAuthorizeAttribute : AuthorizeAttribute{
        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            string area = filterContext.RouteData.DataTokens["area"].ToString();
            filterContext.Result = new RedirectResult(string.Format("~/{0}", area));
        }
    }
}
