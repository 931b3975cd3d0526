/*
 * Lets MVC create its controllers by resolving them from the Windsor kernel and hand them back to
 * the kernel when done. Each resolve is paired with a release.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Castle.MicroKernel;

namespace ZenmeBex.Web.Plumbing
{
    public class WindsorControllerFactory : DefaultControllerFactory
    {
        private readonly IKernel kernel;
        public WindsorControllerFactory(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public override void ReleaseController(IController controller)
        {
            // Releasing through the kernel lets it dispose the controller and the dependencies it
            // tracks.
            kernel.ReleaseComponent(controller);
        }

        protected override IController GetControllerInstance(RequestContext requestContext, System.Type controllerType)
        {
            // A null type means no controller matched the route, so a 404 that names the request
            // path is thrown.
            if (controllerType == null)
            {
                throw new HttpException(404, string.Format("The controller for path '{0}' could not be found.", requestContext.HttpContext.Request.Path));
            }

            return (IController)kernel.Resolve(controllerType);
        }
    }
}
