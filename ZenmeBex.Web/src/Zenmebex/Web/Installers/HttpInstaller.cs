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
            // Registers the HttpContext through a factory method so each web request
            // resolves HttpContext.Current for that request.
            container.Register(Component.For<HttpContext>().UsingFactoryMethod(() => HttpContext.Current).LifestyleScoped<PerWebRequestScopeAccessor>());
        }
    }
}
