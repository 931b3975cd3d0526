using System;
using System.Web;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Lifestyle.Scoped;

namespace ZenmeBex.Web.Installers
{
    /// <summary>
    /// The per-web-request lifestyle that Windsor 3 had built in: one scope per request, kept in
    /// the request's items and ended by PerWebRequestLifestyleModule (Web.config) when the request
    /// ends.
    /// </summary>
    public class PerWebRequestScopeAccessor : IScopeAccessor
    {
        internal const string Key = "ZenmeBex.Web.PerWebRequestScope";

        public ILifetimeScope GetScope(CreationContext context)
        {
            var items = HttpContext.Current.Items;
            var scope = (ILifetimeScope)items[Key];
            if (scope == null)
            {
                scope = new DefaultLifetimeScope();
                items[Key] = scope;
            }
            return scope;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Releases the components of a request's scope when the request ends.
    /// </summary>
    public class PerWebRequestLifestyleModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.EndRequest += (sender, e) =>
            {
                var items = ((HttpApplication)sender).Context.Items;
                (items[PerWebRequestScopeAccessor.Key] as IDisposable)?.Dispose();
                items.Remove(PerWebRequestScopeAccessor.Key);
            };
        }

        public void Dispose()
        {
        }
    }
}
