using RestSharp;

namespace ZenmeBex.Web.Helpers
{
    /// <summary>
    /// A REST client for the devices and the other nodes, which use self-signed certificates: any
    /// server certificate is accepted.
    /// </summary>
    public class UnsecureRestClient : RestClient
    {
        public UnsecureRestClient(string baseUrl) : base(baseUrl)
        {
            RemoteCertificateValidationCallback = (sender, certificate, chain, errors) => true;
        }
    }
}
