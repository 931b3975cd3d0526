using Ledm;
using OXPd.Common;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Service.Quota;
using OXPd.Utils;
using System;

namespace OXPd.Helpers
{
    /// <summary>
    /// REST device proxy for OXPd Quota.
    /// Technically not a full-fledged OXPd service, but a LEDM extended navigation service available on OXPd printers.
    /// It's much easier if the service calls back at ResourceUri, as with ManifestFile and all of the other current Rest proxies.
    /// </summary>
    internal class QuotaRestProxy : RestProxy, IQuotaProxy
    {
        private Manifest _Manifest
        {
            get
            {
                if (manifest == null)
                {
                    manifest = GetServiceManifestFile();
                }

                return manifest;
            }
        }

        private Manifest manifest;

        /// <summary>
        /// Create a RestProxy for a device
        /// </summary>
        /// <param name="hostname">The printer hostname</param>
        /// <param name="useHttps">This RestProxy always uses SSL (https)</param>
        /// <param name="username">The username to use for device authentication</param>
        /// <param name="adminPassword">The admin password to use for device authentication</param>   
        public QuotaRestProxy(string hostname, bool useHttps, string username, string adminPassword, OXPdDiscoveryTree discoveryTree)
            : base(hostname, useHttps, username, adminPassword, discoveryTree, "ledm:Quota")
        {

        }

        #region "Override RestProxy"

        /// <summary>
        /// The name of the service
        /// </summary>
        protected override string GetServiceName()
        {
            return "QuotaService";
        }

        #endregion // RestProxy implementation


        #region "IQuotaProxy"

        /// <summary>
        /// Gets the proxy configuration from the device.
        /// </summary>
        public ProxyConfiguration GetConfiguration()
        {
            throw new NotSupportedException("Getting the quota configuration is not supported over REST.");
        }

        /// <summary>
        /// Sets the proxy configuration for the device.
        /// </summary>
        public void SetConfiguration(ProxyConfiguration proxy)
        {
            throw new NotSupportedException("Setting the quota configuration is not supported over REST.");
        }

        /// <summary>
        /// Gets the binding(s) supported by OXPd agents on the device.
        /// </summary>
        public Binding[] GetSupportedAgentBindings()
        {
            throw new NotSupportedException("Agent bindings are not supported over REST.");
        }

        #endregion // IQuotaProxy
    }
}
