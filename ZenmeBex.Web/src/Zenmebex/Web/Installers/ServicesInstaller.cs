/*
 * Registers the database context and every repository class beside UserRepository with Windsor,
 * each with a per-web-request lifestyle, so instances last only for the request that resolved
 * them.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using ZenmeBex.Dao;

namespace ZenmeBex.Web.Installers
{
    public class ServicesInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(Component.For<ZenmeBexDbContext>().LifestyleScoped<PerWebRequestScopeAccessor>());
            container.Register(Classes.FromAssemblyContaining(typeof(UserRepository)).InSameNamespaceAs<UserRepository>().WithServiceDefaultInterfaces().LifestyleScoped<PerWebRequestScopeAccessor>());
        }
    }

}
