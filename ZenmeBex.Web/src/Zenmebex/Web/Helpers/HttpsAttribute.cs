/*
 * Web API authorization filter that answers with 403 and reason Require HTTPs whenever a non-local
 * request arrives over plain HTTP.
 */
using System;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Net.Http;
using System.Net;

namespace ZenmeBex.Web.Helpers
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class HttpsAttribute : AuthorizeAttribute
    {
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            var req = actionContext.Request;
            if (!req.IsLocal() && req.RequestUri.Scheme != Uri.UriSchemeHttps )
            {
                var resp = new HttpResponseMessage(HttpStatusCode.Forbidden);
                resp.ReasonPhrase = "Require HTTPs";
                // Setting Response ends the request here, so the action does not run.
                actionContext.Response = resp;
            }
        }
    }
}
