using System.Net;

namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Settings of the SharePoint destination: site address (Url plus Web), the library folder and
    /// the credentials of the connection.
    /// </summary>
    public class SharepointConfiguration
    {
        public string Url { get; set; }

        public string Web { get; set; }

        public string Path { get; set; }

        public ICredentials Credentials { get; set; }
    }
}
