using OXPd.Domain.ServiceDiscovery;
using System;

namespace OXPd.Helpers
{
    /// <summary>
    /// Implements methods to create a working object for using the OXPd Quota service. 
    /// </summary>
    public class QuotaProxyFactory : ProxyFactory<IQuotaProxy>, IProxyFactory<IQuotaProxy>
    {
        /// <summary>
        /// Creates a proxy from a discovery tree, hostname, and password.
        /// </summary>
        public override IQuotaProxy CreateProxy(OXPdDiscoveryTree discoveryTree, string hostname, string username, string adminPassword)
        {
            if (username == null) throw new ArgumentNullException("username");
            IQuotaProxy proxy = null;
            var resourceType = "OXPd:Quota";
            var revision = "http://www.hp.com/schemas/imaging/OXPd/service/quota/2015/07/22";
            if (discoveryTree != null)
            {
                var feature = discoveryTree.GetDiscoveredFeatureByResourceTypeAndRevision(resourceType, revision);
                if (feature != null)
                {
                    if (feature.resourceUri != null)
                    {
                        // Prefer the OXPd SOAP service, if published
                        proxy = new QuotaSoapProxy(hostname, username, adminPassword, feature.resourceUri);
                    }
                    else
                    {
                        // Otherwise, use the manifest file to create a REST proxy, if available
                        proxy = new QuotaRestProxy(hostname, true, username, adminPassword, discoveryTree) as IQuotaProxy;  // Always use SSL (https)
                    }
                }
            }
            if (proxy == null) throw new ServiceNotFoundInDiscoveryTreeException(resourceType, revision);
            return proxy;
        }
    }
}
