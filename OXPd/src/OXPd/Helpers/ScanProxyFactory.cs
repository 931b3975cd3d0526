using System;
using OXPd.Domain.ServiceDiscovery;

namespace OXPd.Helpers
{
    /// <summary>
    /// Implements methods to create a working object for using the OXPd Scan service. 
    /// </summary>
    public class ScanProxyFactory : ProxyFactory<IScanProxy>, IProxyFactory<IScanProxy>
    {
        /// <summary>
        /// Creates a proxy from a discovery tree, hostname, and password.
        /// </summary>
        public override IScanProxy CreateProxy(OXPdDiscoveryTree discoveryTree, string hostname, string username, string adminPassword)
        {
            if (username == null) throw new ArgumentNullException("username"); 
            IScanProxy proxy = null;
            var resourceType = "OXPd:Scan";
            var revision = "http://www.hp.com/schemas/imaging/OXPd/service/scan/2010/04/14";
            if (discoveryTree != null)
            {
                var feature = discoveryTree.GetDiscoveredFeatureByResourceTypeAndRevision(resourceType, revision);
                if (feature != null)
                {
                    if (feature.resourceUri != null)
                    {
                        // Prefer the OXPd SOAP service, if published
                        proxy = new ScanSoapProxy(hostname, username, adminPassword, feature.resourceUri);
                    }
                    else
                    {
                        // Otherwise, use the manifest file to create a REST proxy, if available
                        proxy = new ScanRestProxy(hostname, true, username, adminPassword, discoveryTree) as IScanProxy;  // Always use SSL (https)
                    }
                }
            }
            if (proxy == null) throw new ServiceNotFoundInDiscoveryTreeException(resourceType, revision);
            return proxy;
        }
    }
}
