using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using ZenmeBex.Web.Installers;
using System.Web;

namespace ZenmeBex.Web.Installers
{
    public class HttpInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // Registers the HttpContext of the request that runs the installer as a fixed
            // instance; the per-request lifestyle does not re-read HttpContext.Current on later
            // requests.
            container.Register(Component.For<HttpContext>().Instance(HttpContext.Current).LifestyleScoped<PerWebRequestScopeAccessor>());
        }
    }
}
