/*
 * Builds a WCF service host with one endpoint per base address. Each endpoint wraps a WS-HTTP
 * binding in a custom binding so that its message version can be set to SOAP 1.2 with
 * WS-Addressing August 2004. HTTPS addresses get transport security with no client credential, and
 * other addresses get none.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.Web;

namespace ZenmeBex.Web.Helpers
{
    public class MyServiceHostFactory : ServiceHostFactory
    {
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            var host = new ServiceHost(serviceType, baseAddresses);
            foreach (var uri in baseAddresses)
            {
                var wsbinding = new WSHttpBinding()
                {
                    Name = serviceType.Name
                };
                if (uri.Scheme == "https")
                {
                    wsbinding.Security.Mode = SecurityMode.Transport;
                    wsbinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                }
                else
                {
                    wsbinding.Security.Mode = SecurityMode.None;
                }
                var binding = new CustomBinding(wsbinding);
                binding.Elements.Find<MessageEncodingBindingElement>().MessageVersion = MessageVersion.Soap12WSAddressingAugust2004;
                // The contract is the service type's first implemented interface, and the empty
                // relative address places the endpoint at the base address itself.
                host.AddServiceEndpoint(serviceType.GetInterfaces()[0], binding, "");
            }

            return host;

        }
    }
}
