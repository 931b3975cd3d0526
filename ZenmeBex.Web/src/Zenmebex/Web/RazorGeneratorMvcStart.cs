using ZenmeBex.Web;
using System.Web.Mvc;
using System.Web.WebPages;
using RazorGenerator.Mvc;

[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(RazorGeneratorMvcStart), "Start")]

namespace ZenmeBex.Web
{
    /// <summary>
    /// Provides the bootstrapping for integrating Razor pre-compiled views.
    /// </summary>
    public static class RazorGeneratorMvcStart
    {
        /// <summary>
        /// Starts the application by initializing the Razor Generator view engine.
        /// </summary>
        public static void Start()
        {
            var engine = new PrecompiledMvcEngine(typeof(RazorGeneratorMvcStart).Assembly)
            {
                UsePhysicalViewsIfNewer = IsLocalRequest()
            };

            // Position zero puts the precompiled engine ahead of the default engines in view
            // lookup.
            ViewEngines.Engines.Insert(0, engine);

            // StartPage lookups are done by WebPages. 
            VirtualPathFactoryManager.RegisterVirtualPathFactory(engine);
        }

        private static bool IsLocalRequest()
        {
            var context = System.Web.HttpContext.Current;
            if (context == null)
            {
                return false;
            }
            try
            {
                return context.Request.IsLocal;
            }
            catch (System.Web.HttpException)
            {
                return false;
            }
        }
    }
}
