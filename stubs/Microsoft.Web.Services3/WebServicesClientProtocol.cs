// Stand-in for Microsoft.Web.Services3 (WSE 3.0): a SOAP over HTTP client that sends its UsernameToken in a WS-Security header.
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3.Addressing;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3
{
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private EndpointReference destination;

        public Policy Policy { get; private set; }

        public SecurityToken ClientCredential { get; private set; }

        // The SOAP message goes to the destination's address.
        public EndpointReference Destination
        {
            get { return destination; }
            set
            {
                destination = value;
                Url = value.Address.ToString();
            }
        }

        public void SetPolicy(Policy policy)
        {
            Policy = policy;
        }

        public void SetClientCredential<TSecurityToken>(TSecurityToken token) where TSecurityToken : SecurityToken
        {
            ClientCredential = token;
        }

        // Under a UsernameOverTransportAssertion the request carries the token as
        // <wsse:Security><wsse:UsernameToken>... in its SOAP header.
        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            var token = ClientCredential as UsernameToken;
            if (token != null && Policy != null && Policy.Assertions.OfType<UsernameOverTransportAssertion>().Any())
            {
                var document = new XmlDocument();
                var security = document.CreateElement("wsse", "Security", UsernameToken.WsseNamespace);
                security.AppendChild(token.GetXml(document));
                message.Headers.Add(new SoapUnknownHeader { Element = security });
            }
            return base.GetWriterForMessage(message, bufferSize);
        }
    }
}
