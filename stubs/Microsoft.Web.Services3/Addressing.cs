// Stand-in for Microsoft.Web.Services3 (WSE 3.0): WS-Addressing endpoint reference.
using System;

namespace Microsoft.Web.Services3.Addressing
{
    public class EndpointReference
    {
        public EndpointReference(Uri address)
        {
            Address = address;
        }

        public Uri Address { get; private set; }
    }
}
