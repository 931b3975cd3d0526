// Stand-in for RazorGenerator.Mvc: the view engine that serves the views precompiled into an assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.WebPages;

namespace RazorGenerator.Mvc
{
    /// <summary>
    /// Finds the precompiled Razor pages (classes derived from WebPageRenderingBase) of an assembly by
    /// their virtual paths and renders them as MVC views. A page's virtual path is its
    /// PageVirtualPath attribute; a page without one is found by its class name, which is the virtual
    /// path with "~" dropped and every '/' and '.' written as '_' (the
    /// "_Views_Storage__Type_DropBox_cshtml" class is "~/Views/Storage/_Type_DropBox.cshtml").
    /// As an IVirtualPathFactory it also hands the pages to ASP.NET Web Pages (layouts, _ViewStart).
    /// A path this engine does not know is left to the engines after it.
    /// </summary>
    public class PrecompiledMvcEngine : VirtualPathProviderViewEngine, IVirtualPathFactory
    {
        private static readonly string[] Extensions = { "cshtml" };

        private readonly IDictionary<string, Type> _byVirtualPath = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private readonly IDictionary<string, Type> _byClassName = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private readonly Lazy<DateTime> _assemblyWritten;

        public PrecompiledMvcEngine(Assembly assembly)
        {
            AreaViewLocationFormats = new[] { "~/Areas/{2}/Views/{1}/{0}.cshtml", "~/Areas/{2}/Views/Shared/{0}.cshtml" };
            AreaMasterLocationFormats = AreaViewLocationFormats;
            AreaPartialViewLocationFormats = AreaViewLocationFormats;
            ViewLocationFormats = new[] { "~/Views/{1}/{0}.cshtml", "~/Views/Shared/{0}.cshtml" };
            MasterLocationFormats = ViewLocationFormats;
            PartialViewLocationFormats = ViewLocationFormats;
            FileExtensions = Extensions;

            foreach (var type in PageTypes(assembly))
            {
                var attribute = (PageVirtualPathAttribute)type.GetCustomAttributes(typeof(PageVirtualPathAttribute), false).FirstOrDefault();
                if (attribute != null)
                {
                    _byVirtualPath[attribute.VirtualPath] = type;
                }
                else
                {
                    _byClassName[type.Name] = type;
                }
            }

            _assemblyWritten = new Lazy<DateTime>(() =>
                string.IsNullOrEmpty(assembly.Location) ? DateTime.MaxValue : File.GetLastWriteTimeUtc(assembly.Location));
        }

        /// <summary>
        /// When true, a page whose .cshtml file on disk is newer than the assembly is left to the
        /// engines after this one (which compile the file).
        /// </summary>
        public bool UsePhysicalViewsIfNewer { get; set; }

        public bool Exists(string virtualPath)
        {
            return Find(virtualPath) != null;
        }

        public object CreateInstance(string virtualPath)
        {
            var type = Find(virtualPath);
            return type == null ? null : PrecompiledView.Activate(type);
        }

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return Find(virtualPath) != null;
        }

        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return new PrecompiledView(controllerContext, partialPath, null, false, FileExtensions, Find(partialPath));
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return new PrecompiledView(controllerContext, viewPath, masterPath, true, FileExtensions, Find(viewPath));
        }

        private Type Find(string virtualPath)
        {
            if (string.IsNullOrEmpty(virtualPath))
            {
                return null;
            }

            var path = AppRelative(virtualPath);
            Type type;
            if (!_byVirtualPath.TryGetValue(path, out type) && !_byClassName.TryGetValue(ClassName(path), out type))
            {
                return null;
            }

            return UsePhysicalViewsIfNewer && PhysicalFileIsNewer(path) ? null : type;
        }

        private bool PhysicalFileIsNewer(string virtualPath)
        {
            if (!HostingEnvironment.IsHosted)
            {
                return false;
            }

            var file = HostingEnvironment.MapPath(virtualPath);
            return file != null && File.Exists(file) && File.GetLastWriteTimeUtc(file) > _assemblyWritten.Value;
        }

        private static string AppRelative(string virtualPath)
        {
            if (!virtualPath.StartsWith("/", StringComparison.Ordinal))
            {
                return virtualPath;
            }

            return HostingEnvironment.IsHosted ? VirtualPathUtility.ToAppRelative(virtualPath) : "~" + virtualPath;
        }

        private static string ClassName(string appRelativePath)
        {
            return appRelativePath.TrimStart('~').Replace('/', '_').Replace('.', '_');
        }

        private static IEnumerable<Type> PageTypes(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(type => type != null).ToArray();
            }

            return types.Where(type => typeof(WebPageRenderingBase).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters);
        }
    }
}
