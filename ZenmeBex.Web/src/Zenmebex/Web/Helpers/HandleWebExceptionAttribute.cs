/*
 * MVC exception filter that turns an unhandled WebException, or any subclass of it, into a plain
 * UTF-8 400 response whose body is the exception message. Other exceptions, and ones another
 * filter has already marked handled, pass through untouched.
 */
namespace ZenmeBex.Web.Helpers
{
    using System;
    using System.Text;
    using System.Web.Mvc;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class HandleWebExceptionAttribute : FilterAttribute, IExceptionFilter
    {
        public void OnException(ExceptionContext filterContext)
        {
            if (filterContext == null)
            {
                throw new ArgumentNullException("filterContext");
            }
            if (filterContext.Exception != null && typeof(WebException).IsInstanceOfType(filterContext.Exception))
            {
                if (!filterContext.ExceptionHandled)
                {
                    filterContext.ExceptionHandled = true;
                    // Clearing first drops any output the action had already buffered, so the body
                    // holds only the message.
                    filterContext.HttpContext.Response.Clear();
                    filterContext.HttpContext.Response.ContentEncoding = System.Text.Encoding.UTF8;
                    filterContext.HttpContext.Response.HeaderEncoding = System.Text.Encoding.UTF8;
                    // Keeps IIS from replacing the 400 body with its own custom error page.
                    filterContext.HttpContext.Response.TrySkipIisCustomErrors = true;
                    filterContext.HttpContext.Response.StatusCode = 400;

                    filterContext.Result = new ContentResult
                    {
                        Content = (filterContext.Exception as WebException).Message,
                        ContentEncoding = Encoding.UTF8
                    };
                }
            }
        }
    }
}
