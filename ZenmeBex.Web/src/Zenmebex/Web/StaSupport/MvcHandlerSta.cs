using System;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace ZenmeBex.Web.StaSupport
{
    /// <summary>
    /// Runs the MVC request on a single-threaded apartment thread (the previews use COM
    /// components that need one) and waits for it.
    /// </summary>
    public class MvcHandlerSta : MvcHandler
    {
        public MvcHandlerSta(RequestContext requestContext) : base(requestContext)
        {
        }

        protected override void ProcessRequest(HttpContextBase httpContext)
        {
            Exception error = null;
            var context = HttpContext.Current;
            var thread = new Thread(() =>
            {
                try
                {
                    HttpContext.Current = context;
                    base.ProcessRequest(httpContext);
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                throw new HttpException("The request failed on the STA thread.", error);
            }
        }
    }
}
