// Stand-in for RazorGenerator.Mvc: an MVC view whose page class is already compiled.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Mvc;

namespace RazorGenerator.Mvc
{
    /// <summary>
    /// A Razor view whose page is an instance of a precompiled class instead of a file that
    /// ASP.NET compiles; System.Web.Mvc's RazorView does the rendering (layout, _ViewStart pages,
    /// view data).
    /// </summary>
    internal class PrecompiledView : RazorView
    {
        private readonly Type _type;

        public PrecompiledView(ControllerContext controllerContext, string viewPath, string layoutPath, bool runViewStartPages,
            IEnumerable<string> viewStartFileExtensions, Type type)
            : base(controllerContext, viewPath, layoutPath, runViewStartPages, viewStartFileExtensions)
        {
            _type = type;
        }

        public override void Render(ViewContext viewContext, TextWriter writer)
        {
            if (viewContext == null)
            {
                throw new ArgumentNullException(nameof(viewContext));
            }

            RenderView(viewContext, writer, Activate(_type));
        }

        /// <summary>
        /// The page is created by MVC's dependency resolver when it knows the type, else by its
        /// parameterless constructor.
        /// </summary>
        internal static object Activate(Type type)
        {
            return DependencyResolver.Current.GetService(type) ?? Activator.CreateInstance(type);
        }
    }
}
