/*
 * Web API filter that limits actions to local requests: any other caller receives 404 with reason
 * Not accessible, so the endpoint appears not to exist.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;

namespace ZenmeBex.Web.Helpers
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class LocalhostAuthorizeAttribute : AuthorizeAttribute
    {
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            if (!actionContext.Request.IsLocal())
            {
                var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                resp.ReasonPhrase = "Not accessible";
                // For local requests Response stays null and the action runs.
                actionContext.Response = resp;
            }
        }
    }
}
