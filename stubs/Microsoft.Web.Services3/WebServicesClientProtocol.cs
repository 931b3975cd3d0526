// Stand-in for Microsoft.Web.Services3 (WSE 3.0): a SOAP over HTTP client that keeps the policy and the token it is given.
using System.Web.Services.Protocols;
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
    }
}
