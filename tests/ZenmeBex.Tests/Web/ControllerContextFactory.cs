using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// Gives a controller the request context it has in the web application: a System.Web request
    /// from this machine for the URL (with its query string and a posted form), the user (no
    /// signed-in user unless given), a session, the route values and a URL helper.
    /// </summary>
    internal static class ControllerContextFactory
    {
        /// <summary>
        /// The seeded administrator (user 1, role Admin) as the application signs them in.
        /// </summary>
        public static readonly IPrincipal Administrator = new ZenmeBexPrincipal(new User(1, "ZenmeBex", "Administrator"), new GenericIdentity("admin"), new[] { "Admin" });

        /// <summary>
        /// The request of the URL; a form is posted and is what UpdateModel reads; the application's
        /// paths map into the given folder.
        /// </summary>
        public static HttpContext Attach(Controller controller, string url, string controllerName, string action, IPrincipal user = null, NameValueCollection form = null, string home = null)
        {
            // Outside a web host, Mono's System.Web takes the application's virtual path (which
            // FormsAuthentication needs) from the application domain's data.
            if (AppDomain.CurrentDomain.GetData(".appVPath") == null)
            {
                AppDomain.CurrentDomain.SetData(".appVPath", "/");
            }
            var context = new HttpContext(new Request(new Uri(url), form, home))
            {
                User = user ?? new GenericPrincipal(new GenericIdentity(string.Empty), new string[0])
            };
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(controllerName, new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            var routeData = new RouteData();
            routeData.Values["controller"] = controllerName;
            routeData.Values["action"] = action;
            var requestContext = new RequestContext(new HttpContextWrapper(context), routeData);
            controller.ControllerContext = new ControllerContext(requestContext, controller);
            controller.Url = new UrlHelper(requestContext, new RouteCollection());
            if (form != null)
            {
                controller.ValueProvider = new NameValueCollectionValueProvider(form, CultureInfo.InvariantCulture);
            }
            return context;
        }

        /// <summary>
        /// A request of the administrator to "Controller/Action..." with the form they post.
        /// </summary>
        public static T Admin<T>(T controller, string url, NameValueCollection form = null, string home = null) where T : Controller
        {
            Attach(controller, "http://localhost/" + url, typeof(T).Name.Replace("Controller", string.Empty), url.Split('/', '?')[1], Administrator, form, home);
            return controller;
        }

        /// <summary>
        /// The request as a web server hands it on: from this machine, a POST of the form if any.
        /// </summary>
        private sealed class Request : SimpleWorkerRequest
        {
            private readonly byte[] _body;
            private readonly string _home;

            public Request(Uri url, NameValueCollection form, string home)
                : base("/", home ?? AppDomain.CurrentDomain.BaseDirectory, url.AbsolutePath.TrimStart('/'), url.Query.TrimStart('?'), new StringWriter())
            {
                _home = home;
                if (form != null)
                {
                    var fields = new StringBuilder();
                    foreach (string key in form)
                    {
                        fields.Append(fields.Length == 0 ? string.Empty : "&").Append(HttpUtility.UrlEncode(key)).Append('=').Append(HttpUtility.UrlEncode(form[key]));
                    }
                    _body = Encoding.UTF8.GetBytes(fields.ToString());
                }
            }

            public override string GetRemoteAddress()
            {
                return "127.0.0.1";
            }

            public override string GetHttpVerbName()
            {
                return _body == null ? "GET" : "POST";
            }

            public override string GetKnownRequestHeader(int index)
            {
                if (_body != null && index == HeaderContentType)
                {
                    return "application/x-www-form-urlencoded";
                }
                if (_body != null && index == HeaderContentLength)
                {
                    return _body.Length.ToString();
                }
                return base.GetKnownRequestHeader(index);
            }

            public override byte[] GetPreloadedEntityBody()
            {
                return _body;
            }

            public override bool IsEntireEntityBodyIsPreloaded()
            {
                return true;
            }

            public override string MapPath(string path)
            {
                return _home == null ? base.MapPath(path) : Path.Combine(_home, path.TrimStart('~', '/'));
            }
        }
    }

    /// <summary>
    /// A file posted with a form.
    /// </summary>
    internal sealed class PostedFile : HttpPostedFileBase
    {
        private readonly Stream _stream;

        public PostedFile(byte[] content)
        {
            _stream = new MemoryStream(content);
        }

        public override Stream InputStream => _stream;
    }
}
