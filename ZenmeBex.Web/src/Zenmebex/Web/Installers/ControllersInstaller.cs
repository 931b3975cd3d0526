/*
 * Registers every class in this assembly deriving from the MVC IController as transient and every
 * Web API ApiController as scoped with Castle Windsor, so the container can build each controller.
 */
using System.Web.Http;
using System.Web.Mvc;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;

namespace ZenmeBex.Web.Installers
{
    public class ControllersInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // The two sets do not overlap, because ApiController does not implement the MVC
            // IController, so each controller gets exactly one lifestyle.
            container.Register(
                // Registruje kontrolery nezavisle na framweorku (MVC/Api)
                Classes.FromThisAssembly()
                    .BasedOn<IController>()
                    .LifestyleTransient(),
                //Klasika nastaveni pro web Api
                Classes
                    .FromThisAssembly()
                    .BasedOn<ApiController>()
                    .LifestyleScoped());
        }

    }
}
