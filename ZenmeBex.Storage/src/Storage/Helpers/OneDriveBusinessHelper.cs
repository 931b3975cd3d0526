/*
 * Creates an authenticated OneDrive for Business client from a stored configuration. The app id,
 * return URL, endpoint and resource go into AppConfig. When the new client has no service info, it
 * is fetched through the ADAL provider using the same config, cache and HTTP provider. A session
 * seeded with the saved refresh token is then authenticated before the client is returned.
 */
using System;
using System.Threading.Tasks;
using Microsoft.OneDrive.Sdk;
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.Storage.Helpers
{
    public class OneDriveBusinessHelper
    {
        public static async Task<IOneDriveClient> GetBusinessClient(OneDriveConfiguration config)
        {
            var appConfig = new AppConfig
            {
                ActiveDirectoryAppId = config.ClientId,
                ActiveDirectoryReturnUrl = config.ReturnUri,
                ActiveDirectoryServiceEndpointUrl = config.EndpointUri,
                ActiveDirectoryServiceResource = config.ResourceId
            };
            var serviceInfoProvider = new AdalServiceInfoProvider();
            var credentialsCache = new AdalCredentialCache();
            var httpProvider = new HttpProvider(null);

            var client = new OneDriveClient(appConfig, credentialsCache, httpProvider, serviceInfoProvider, ClientType.Business);

            if (client.ServiceInfo == null)
            {
                client.ServiceInfo = await serviceInfoProvider.GetServiceInfo(
                        appConfig,
                        credentialsCache,
                        httpProvider,
                        ClientType.Business);
            }
            // The session holds only the refresh token. AuthenticateAsync runs after the session
            // is set, so the client is already authenticated when it is returned.
            client.AuthenticationProvider.CurrentAccountSession = new AccountSession{ RefreshToken= config.Token };
            await client.AuthenticateAsync();
            return client;
        }
    }
}
