/*
 * Logs unhandled MVC exceptions through NLog. When the controller derives from Controller, the log
 * entry also names the route's controller and action values.
 */
using System;
using System.Web;
using System.Web.Mvc;
using NLog;


namespace ZenmeBex.Web.Helpers
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class NLogErrorAttribute : FilterAttribute, IExceptionFilter
    {

        public void OnException(ExceptionContext filterContext)
        {
            if (filterContext == null)
                throw new ArgumentNullException("filterContext");

            var log = LogManager.GetCurrentClassLogger();
            // Other controllers get a generic message with the exception attached. This filter
            // does not mark the exception as handled, so later filters still see it.
            if (!(filterContext.Controller is Controller))
            {
                log.Error(filterContext.Exception, "An error has occured.");
                return;
            }

            var controller = filterContext.RouteData.Values["controller"];
            var action = filterContext.RouteData.Values["action"];
            log.Error("An error has occured in {0}, {1}. Stacktrace: {2}", controller, action, filterContext.Exception);
        }
    }
}
