using System;
using System.Linq;
using System.Net;
using System.Text;
using OXPd.Utils;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Common;
using Ledm;

namespace OXPd.Helpers
{
    /// <summary>
    /// Base implementation for any OXPd service proxy using a manifest file (REST/Navigation); does not implement any named proxies
    /// </summary>
    internal abstract class RestProxy : IDisposable, IProxy
    {
        private WebClient webClient = null;
        protected const Boolean AdminCredentials = true;
        protected const Boolean GuestCredentials = false;
        private bool useHttps = true;

        /// <summary>
        /// Each derived class has its own name
        /// </summary>
        /// <returns></returns>
        protected abstract string GetServiceName();

        /// <summary>
        /// There are no default constructors
        /// </summary>
        protected RestProxy()
        {
            throw new System.Exception("Creating a RestProxy with no arguments is not supported"); // this is not expected to be reachable: all derived classes must call a one of the constructors below
        }

        private string manifestUrl; // Manifest URL obtained from Discovery

        public bool UseHttps { get => useHttps; }

        public string AdminPassword
        {
            get => adminPassword; set
            {
                adminPassword = value;
            }
        }

        public string Hostname { get => hostname;  }

        protected string ManifestUrl { get => manifestUrl;  }

        /// <summary>
        /// Get service's ManifestUrl using device's Notification/OxpdDiscoveryTree.
        /// </summary>
        /// <param name="discoveryTree">the discovery tree the proxy was constructed with</param>
        /// <param name="resourceType">the LEDM resourceType of the recipe to look for, like "ledm:ManifestFile", "ledm:hpRestTest", "ledm:KeyVaultRecipe" or "ledm:JwtKeyVaultRecipe"</param>
        /// <returns>The a URL blob that will give you whatever xml manifest file corresponds to the requested service or recipe</returns>
        protected string GetServiceManifestUrl(OXPdDiscoveryTree discoveryTree, string resourceType)
        {
            return GetServiceManifestUrl(discoveryTree, resourceType, "http://www.hp.com/schemas/imaging/con/ledm/manifest/2009/03/24");
        }

        /// <summary>
        /// Get service ManifestUrl using the device's notification/OxpdDiscoveryTree
        /// </summary>
        /// <param name="discoveryTree">the discovery tree the proxy was constructed with</param>
        /// <param name="resourceType">the LEDM resourceType of the recipe to look for, like "ledm:ManifestFile", "ledm:hpRestTest", "ledm:KeyVaultRecipe" or "ledm:JwtKeyVaultRecipe"</param>
        /// <param name="revision">the LEDM revision of the recipe to look for, like "http://www.hp.com/schemas/imaging/con/ledm/manifest/2009/03/24"</param>
        /// <returns>The a URL blob that will give you whatever xml manifest file corresponds to the requested service or recipe</returns>
        protected string GetServiceManifestUrl(OXPdDiscoveryTree discoveryTree, string resourceType, string revision)
        {
            if (resourceType == "ledm:hpRestTest" && revision == "http://www.hp.com/schemas/imaging/con/ledm/manifest/2009/03/24")
            {
                // the printer does not have a test recipe, but our fake test manifest should appear at this URL
                return "/TestService/TestServiceManifest.xml";
            }
            DiscoveredInterface iface = discoveryTree.GetDiscoveredInterfaceByResourceTypeAndRevision(resourceType, revision);
            if (iface == null) return string.Empty;
            return iface.manifestUri;
        }

        /// <summary>
        /// Get the service manifest ledm:Manifest object using URL, if available on device.
        /// </summary>
        /// <param name="manifestUrl">the url returned from device discovery that points to an LEDM xml manifest</param>
        /// <returns></returns>
        protected Manifest GetServiceManifestFile(string manifestUrl)
        {
            IsServiceSupportedOnDevice();
            return Serializer<Manifest>.FromXml(Http.GetUriAsString(hostname, true, manifestUrl));
        }

        protected Manifest GetServiceManifestFile()
        {
            return GetServiceManifestFile(ManifestUrl);
        }

        protected void IsServiceSupportedOnDevice()
        {
            if (string.IsNullOrEmpty(manifestUrl)) throw new NotSupportedException("Service not supported on this device.");
        }

        public RestProxy(string hostname, bool useHttps, string username, string adminPassword, OXPdDiscoveryTree discoveryTree, string resourceType, string revision)
        {
            this.hostname = hostname;
            this.useHttps = useHttps;
            this.username = username;
            this.adminPassword = adminPassword;
            this.manifestUrl = GetServiceManifestUrl(discoveryTree, resourceType, revision);
        }

        public RestProxy(string hostname, bool useHttps, string username, string adminPassword, OXPdDiscoveryTree discoveryTree, string resourceType)
            : this(hostname, useHttps, username, adminPassword, discoveryTree, resourceType, "http://www.hp.com/schemas/imaging/con/ledm/manifest/2009/03/24")
        {
        }

        protected virtual string GetDeviceUserName(Boolean useAdminCredentials)
        {
            if (useAdminCredentials) return username;
            return "guest";
        }

        protected virtual string GetDevicePassword(Boolean useAdminCredentials)
        {
            if (!useAdminCredentials) return "";
            if (this.adminPassword == null) throw new Exception("adminPassword cannot be null");
            return adminPassword;
        }

        /// <summary>
        /// Gets the web client to access the oxpd device service
        /// </summary>
        protected WebClient GetProxy(bool useAdminCredentials)
        {
            var username = GetDeviceUserName(useAdminCredentials);
            var password = GetDevicePassword(useAdminCredentials);
            if (this.webClient == null)
            {
                webClient = new WebClient();
                webClient.BaseAddress = CreateUri();
                webClient.Encoding = System.Text.Encoding.UTF8;
            }

            webClient.Credentials = new NetworkCredential(username,
                  password);
            return webClient;
        }

        private string CreateUri()
        {
            if (hostname == null) throw new Exception("hostname cannot be null");
            // Follow the RFC (or at least the overwhelming convention): IPv6 addresses in URIs must be inside []
            var ipV6 = hostname.Contains(":");
            var sb = new StringBuilder();
            if (useHttps)
            {
                sb.Append("https://");
            }
            else
            {
                sb.Append("http://");
            }

            if (ipV6) sb.Append("[");
            sb.Append(hostname);
            if (ipV6) sb.Append("]");

            sb.Append(":");
            if (useHttps)
            {
                sb.Append("443");
            }
            else
            {
                sb.Append("8080");
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            return "[" + this.GetServiceName() + " RestProxy,hostname=" + hostname + ",useHttps=" + useHttps.ToString() + ",adminPassword=" + (adminPassword == null ? "null" : "***") + "]";
        }

        #region IDisposable Support
        private bool disposed = false;
        private string hostname;
        private string username;
        private string adminPassword;

        public void Close()
        {
            this.Dispose();
        }

        /// <summary>
        /// Calls the virtual Dispose(bool) to dispose managed and unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes managed resources. 
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Dispose managed resources.
                    this.disposed = true;
                    this.adminPassword = null;
                    this.hostname = null;
                }
            }
        }
        #endregion
    }

}
