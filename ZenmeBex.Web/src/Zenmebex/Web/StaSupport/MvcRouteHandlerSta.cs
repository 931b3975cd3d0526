/*
 * Route handler that passes each matched MVC request to MvcHandlerSta in place of the default
 * handler.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace ZenmeBex.Web.StaSupport
{
    public class MvcRouteHandlerSta : MvcRouteHandler    
    {       
        protected override IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return new MvcHandlerSta(requestContext);
        }
    }
}
