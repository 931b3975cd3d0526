using System;
using System.Linq;
using OXPd.Domain.ServiceDiscovery;

namespace OXPd.Helpers
{
    /// <summary>
    /// Implements methods to create a working proxy. 
    /// </summary>
    /// <typeparam name="T">Type of the returned proxy.</typeparam>
    public abstract class ProxyFactory<T> : IProxyFactory<T>
    {
        /// <summary>
        /// Creates a proxy from a discovery tree, hostname, user name, and password.
        /// </summary>
        public abstract T CreateProxy(OXPdDiscoveryTree discoveryTree, string hostname, string username, string adminPassword);

        /// <summary>
        /// Creates a proxy from a discovery tree, hostname, and password. User name is implied to be 'admin'.
        /// </summary>
        public T CreateProxy(OXPdDiscoveryTree discoveryTree, string hostname, string adminPassword) 
        {
            var username = "admin";
            return CreateProxy(discoveryTree, hostname, username, adminPassword);
        }

        /// <summary>
        /// Creates a proxy from a discovery tree and hostname. There is no password, there are not credentials.
        /// </summary>
        public T CreateProxy(OXPdDiscoveryTree discoveryTree, string hostname)
        {
            var adminPassword = (string)null;
            return CreateProxy(discoveryTree, hostname, adminPassword);
        }
    }
}
