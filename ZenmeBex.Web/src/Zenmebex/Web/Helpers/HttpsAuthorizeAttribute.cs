/*
 * Web API authorization filter that refuses with 403 and the reason phrase "Require HTTPs" any
 * request that is neither HTTPS nor local. A local request passes without the user and role check,
 * whatever its scheme. A remote HTTPS request goes through the base AuthorizeAttribute check.
 */
using System;
using System.Web.Mvc;
using System.Net.Http;
using System.Security.Claims;
using System.Security.Principal;
using System.Web.Helpers;
using System.Web.Http.Controllers;
using ZenmeBex.Dao;
using Newtonsoft.Json;
using NLog;
using System.Web;
using System.Net;

namespace ZenmeBex.Web.Helpers
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class HttpsAuthorizeAttribute : System.Web.Http.AuthorizeAttribute
    {
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            var req = actionContext.Request;
            //-> localhost can use http for test
            if (req.RequestUri.Scheme != Uri.UriSchemeHttps && !req.IsLocal())
            {
                var resp = new HttpResponseMessage(HttpStatusCode.Forbidden);
                resp.ReasonPhrase = "Require HTTPs";
                actionContext.Response = resp;
                // Returning after setting Response ends the request before the base check.
                return;
            }
            //-> a local service (006, 014) calls without a signed-in user
            if (!req.IsLocal())
            {
                base.OnAuthorization(actionContext);
            }
        }
    }
}
