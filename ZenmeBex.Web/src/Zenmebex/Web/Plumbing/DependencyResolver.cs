/*
 * Adapts a Castle Windsor kernel to the Web API dependency interfaces. The root resolver resolves
 * straight from the kernel, and BeginScope hands out a DependencyScope that opens a kernel scope
 * and ends it when disposed. Both types return null for unregistered types, and Web API treats a
 * null result as a sign to use its own default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Dependencies;
using Castle.MicroKernel;
using Castle.MicroKernel.Lifestyle;
using IDependencyResolver = System.Web.Http.Dependencies.IDependencyResolver;

namespace ZenmeBex.Web.Plumbing
{
    internal class DependencyResolver : IDependencyResolver, IDependencyScope
    {
        private readonly IKernel kernel;

        public DependencyResolver(IKernel kernel)
        {
            this.kernel = kernel;
        }

        /// <summary>
        /// Each call opens a new kernel scope through the DependencyScope constructor; the caller
        /// must dispose the result to end that scope.
        /// </summary>
        public IDependencyScope BeginScope()
        {
            return new DependencyScope(kernel);
        }

        public object GetService(Type type)
        {            
            // Checks registration first so that an unknown type gives null instead of a resolution
            // exception.
            return kernel.HasComponent(type) ? kernel.Resolve(type) : null;
        }

        public IEnumerable<object> GetServices(Type type)
        {
            return kernel.ResolveAll(type).Cast<object>();
        }

        /// <summary>
        /// Does nothing, so the kernel is never disposed through this resolver.
        /// </summary>
        public void Dispose()
        {

        }
    }

    public class DependencyScope : IDependencyScope
    {
        private readonly IKernel kernel;
        private readonly IDisposable disposable;

        public DependencyScope(IKernel kernel)
        {
            this.kernel = kernel;
            // The handle returned by BeginScope is kept so that Dispose can end this scope.
            disposable = kernel.BeginScope();
        }

        public object GetService(Type type)
        {
            return kernel.HasComponent(type) ? kernel.Resolve(type) : null;
        }

        public IEnumerable<object> GetServices(Type type)
        {
            return kernel.ResolveAll(type).Cast<object>();
        }

        public void Dispose()
        {
            disposable.Dispose();
        }
    }
}
