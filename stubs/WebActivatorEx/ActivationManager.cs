// Stand-in for WebActivatorEx: the hook through which ASP.NET runs the named start methods.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Compilation;
using WebActivatorEx;

[assembly: System.Web.PreApplicationStartMethod(typeof(ActivationManager), nameof(ActivationManager.Run))]

namespace WebActivatorEx
{
    /// <summary>
    /// ASP.NET calls Run at pre-application start (for every assembly of the application's bin
    /// folder that carries System.Web.PreApplicationStartMethod). Run calls, once, each method that
    /// the application's assemblies name with WebActivatorEx.PreApplicationStartMethod. Under Mono's
    /// System.Web this happens inside the first request, before Application_Start.
    /// </summary>
    public static class ActivationManager
    {
        private static bool _ran;

        public static void Run()
        {
            if (_ran)
            {
                return;
            }

            _ran = true;
            foreach (var attribute in Attributes())
            {
                attribute.InvokeMethod();
            }
        }

        private static IEnumerable<PreApplicationStartMethodAttribute> Attributes()
        {
            return BuildManager.GetReferencedAssemblies().Cast<Assembly>()
                .Where(assembly => !assembly.IsDynamic)
                .SelectMany(assembly => assembly.GetCustomAttributes(typeof(PreApplicationStartMethodAttribute), false))
                .Cast<PreApplicationStartMethodAttribute>()
                .ToList();
        }
    }
}
