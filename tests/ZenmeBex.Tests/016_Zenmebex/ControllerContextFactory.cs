using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// Gives a controller the request context it has in the web application: a System.Web request
    /// and response for the URL (with its query string), no signed-in user, the route values and a URL helper.
    /// </summary>
    internal static class ControllerContextFactory
    {
        public static HttpContext Attach(Controller controller, string url, string controllerName, string action)
        {
            // Outside a web host, Mono's System.Web takes the application's virtual path (which
            // FormsAuthentication needs) from the application domain's data.
            if (System.AppDomain.CurrentDomain.GetData(".appVPath") == null)
            {
                System.AppDomain.CurrentDomain.SetData(".appVPath", "/");
            }
            var context = new HttpContext(new HttpRequest(string.Empty, url, new System.Uri(url).Query.TrimStart('?')), new HttpResponse(new StringWriter()))
            {
                User = new GenericPrincipal(new GenericIdentity(string.Empty), new string[0])
            };
            var routeData = new RouteData();
            routeData.Values["controller"] = controllerName;
            routeData.Values["action"] = action;
            var requestContext = new RequestContext(new HttpContextWrapper(context), routeData);
            controller.ControllerContext = new ControllerContext(requestContext, controller);
            controller.Url = new UrlHelper(requestContext, new RouteCollection());
            return context;
        }
    }
}
