/*
 * MVC action filter that adds an Access-Control-Allow-Origin header of * to the response before
 * the action runs, so pages on any origin may read the result.
 */
using System.Web.Mvc;

namespace ZenmeBex.Web.Helpers
{
    public class AllowCrossSiteJsonAttribute : ActionFilterAttribute
      {
          public override void OnActionExecuting(ActionExecutingContext filterContext)
          {
              filterContext.RequestContext.HttpContext.Response.AddHeader("Access-Control-Allow-Origin", "*");
              base.OnActionExecuting(filterContext);
          }
      }
}
