/*
 * Builds a signed-in OneDrive for Business client from a OneDriveConfiguration. The configured app
 * id, return URL, endpoint and resource go into an AppConfig, and ADAL-based service-info and
 * credential-cache providers are created. The stored refresh token is placed in the current
 * account session before AuthenticateAsync runs.
 */
using Microsoft.OneDrive.Sdk;
using ZenmeBex.Contracts.Configuration;
using System.Threading.Tasks;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class OneDriveBusinessHelper
    {
        public static async Task<IOneDriveClient> GetBusinessClient(OneDriveConfiguration config)
        {
            var appConfig = new AppConfig();
            appConfig.ActiveDirectoryAppId = config.ClientId;
            appConfig.ActiveDirectoryReturnUrl = config.ReturnUri;
            appConfig.ActiveDirectoryServiceEndpointUrl = config.EndpointUri;
            appConfig.ActiveDirectoryServiceResource = config.ResourceId;

            var provider = new AdalServiceInfoProvider();
            var cache = new AdalCredentialCache();
            var http = new HttpProvider();
            var client = new OneDriveClient(appConfig, cache, http, provider, ClientType.Business);

            // Service info is fetched only when the client constructor has not already supplied
            // it.
            if (client.ServiceInfo == null)
            {
                client.ServiceInfo = await provider.GetServiceInfo(appConfig, cache, http, ClientType.Business);
            }
            client.AuthenticationProvider.CurrentAccountSession = new AccountSession
            {
                RefreshToken = config.Token
            };

            await client.AuthenticateAsync();
            return client;
        }
    }
}
