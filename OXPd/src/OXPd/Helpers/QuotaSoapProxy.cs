using System;
using System.ServiceModel;
using OXPd.Common;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Service.Quota;

namespace OXPd.Helpers
{
    /// <summary>
    /// Implements the SOAP binding for the OXPd Quota service.
    /// </summary>
    internal class QuotaSoapProxy : SoapProxy<IQuotaService>, IQuotaProxy
    {
        public QuotaSoapProxy(string hostname, string username, string adminPassword, string resourceUri)
            : base(hostname, username, adminPassword, resourceUri)
        {
            MaxReceivedMessageSize = 655360;
        }
     

        #region "SoapProxy<T>"

        /// <summary>
        /// Gets the name of the service for this proxy.
        /// </summary>
        protected override string GetServiceName()
        {
            return "QuotaService";
        }

        #endregion "SoapProxy<T>"

        #region "IQuotaProxy"

        /// <summary>
        /// Gets the binding(s) supported by OXPd agents on the device.
        /// </summary>
        public Binding[] GetSupportedAgentBindings()
        {
            return new Binding[] { Binding.Soap12 };
        }
        
        /// <summary>
        /// Sets the proxy configuration for the device.
        /// </summary>
        public void SetConfiguration(ProxyConfiguration proxy)
        {
            IQuotaService service = GetProxy(true);
            try
            {
                service.SetConfiguration(proxy);
                ((ICommunicationObject)service).Close();
            }
            catch (Exception)
            {
                ((ICommunicationObject)service).Abort();
                throw;
            }
        }

        /// <summary>
        /// Gets the proxy configuration from the device.
        /// </summary>
        public ProxyConfiguration GetConfiguration()
        {
            IQuotaService service = GetProxy(true);
            try
            {
                ProxyConfiguration result = service.GetConfiguration();
                ((ICommunicationObject)service).Close();
                return result;
            }
            catch(Exception)
            {
                ((ICommunicationObject)service).Abort();
                throw;
            }
        }

        #endregion // IQuotaProxy
    }
}
