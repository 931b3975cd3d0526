// Stand-in for the HP OXPd SDK (OXPdLib): the bases that 019's Quota proxies build on (SoapProxy,
// Http, IQuotaProxy, OXPd.Service.Quota); only the members 019's files call.
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using OXPd.Common;

namespace OXPd.Utils
{
}

namespace OXPd.Service.Quota
{
    public class ProxyConfiguration
    {
    }

    [ServiceContract, XmlSerializerFormat]
    public interface IQuotaService
    {
        [OperationContract]
        ProxyConfiguration GetConfiguration();

        [OperationContract]
        void SetConfiguration(ProxyConfiguration proxy);
    }
}

namespace OXPd.Helpers
{
    using OXPd.Service.Quota;

    public interface IQuotaProxy
    {
        ProxyConfiguration GetConfiguration();

        void SetConfiguration(ProxyConfiguration proxy);

        OXPd.Common.Binding[] GetSupportedAgentBindings();
    }

    internal static class Http
    {
        public static string GetUriAsString(string hostname, bool useHttps, string url)
        {
            using (var client = new WebClient())
            {
                return client.DownloadString(string.Format("{0}://{1}{2}", useHttps ? "https" : "http", hostname, url));
            }
        }
    }

    /// <summary>
    /// A WCF client of a device's OXPd SOAP service at the address the discovery tree gives, in
    /// SOAP 1.2 with WS-Addressing (August 2004) as the server's own agents (MyServiceHostFactory).
    /// </summary>
    internal abstract class SoapProxy<T>
    {
        private readonly string _username;
        private readonly string _adminPassword;
        private readonly Uri _resourceUri;

        protected SoapProxy(string hostname, string username, string adminPassword, string resourceUri)
        {
            _username = username;
            _adminPassword = adminPassword;
            _resourceUri = new Uri(resourceUri);
        }

        public long MaxReceivedMessageSize { get; set; } = 65536;

        protected abstract string GetServiceName();

        protected T GetProxy(bool useAdminCredentials)
        {
            var transport = _resourceUri.Scheme == Uri.UriSchemeHttps ? new HttpsTransportBindingElement() : new HttpTransportBindingElement();
            transport.MaxReceivedMessageSize = MaxReceivedMessageSize;
            var encoding = new TextMessageEncodingBindingElement { MessageVersion = MessageVersion.Soap12WSAddressingAugust2004 };
            var factory = new ChannelFactory<T>(new CustomBinding(encoding, transport), new EndpointAddress(_resourceUri));
            if (useAdminCredentials)
            {
                transport.AuthenticationScheme = AuthenticationSchemes.Basic;
                factory.Credentials.UserName.UserName = _username;
                factory.Credentials.UserName.Password = _adminPassword;
            }
            return factory.CreateChannel();
        }
    }
}
