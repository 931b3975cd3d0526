// Stand-in for Microsoft.OneDrive.Sdk: app configuration, service info and sign-in (Microsoft account and ADAL business).
using System;
using System.Threading.Tasks;

namespace Microsoft.OneDrive.Sdk
{
    public enum ClientType
    {
        Consumer,
        Business
    }

    public class AppConfig
    {
        public string MicrosoftAccountAppId { get; set; }

        public string MicrosoftAccountClientSecret { get; set; }

        public string MicrosoftAccountReturnUrl { get; set; }

        public string[] MicrosoftAccountScopes { get; set; }

        public string ActiveDirectoryAppId { get; set; }

        public string ActiveDirectoryReturnUrl { get; set; }

        /// <summary>The business drive's API address, e.g. https://contoso-my.sharepoint.com/_api/v2.0.</summary>
        public string ActiveDirectoryServiceEndpointUrl { get; set; }

        /// <summary>The resource the token is for, e.g. https://contoso-my.sharepoint.com/.</summary>
        public string ActiveDirectoryServiceResource { get; set; }
    }

    public abstract class CredentialCache
    {
    }

    /// <summary>The ADAL token cache; the stand-in keeps nothing in it.</summary>
    public class AdalCredentialCache : CredentialCache
    {
    }

    public interface ISerializer
    {
    }

    public interface IHttpProvider
    {
    }

    /// <summary>Kept for the constructor's shape; no HTTP request is sent.</summary>
    public class HttpProvider : IHttpProvider
    {
        public HttpProvider(ISerializer serializer = null)
        {
            Serializer = serializer;
        }

        public ISerializer Serializer { get; private set; }
    }

    public class AccountSession
    {
        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        public string ClientId { get; set; }

        public string UserId { get; set; }

        public DateTimeOffset ExpiresOnUtc { get; set; }

        public ClientType AccountType { get; set; }
    }

    public interface IAuthenticationProvider
    {
        AccountSession CurrentAccountSession { get; set; }

        Task<AccountSession> AuthenticateAsync();

        Task SignOutAsync();
    }

    /// <summary>
    /// Accepts a session that already holds an access or refresh token, without a network round
    /// trip. Without one, signing in would need the user at the Microsoft sign-in page, which
    /// cannot be reached here, so AuthenticateAsync fails with authenticationFailure.
    /// </summary>
    internal class TokenAuthenticationProvider : IAuthenticationProvider
    {
        private readonly ClientType _clientType;

        internal TokenAuthenticationProvider(ClientType clientType)
        {
            _clientType = clientType;
        }

        public AccountSession CurrentAccountSession { get; set; }

        public Task<AccountSession> AuthenticateAsync()
        {
            var session = CurrentAccountSession;
            if (!HasToken(session))
            {
                var failed = new TaskCompletionSource<AccountSession>();
                failed.SetException(OneDriveException.Create("authenticationFailure",
                    "No account session with a token, and interactive sign-in at the Microsoft sign-in page is not possible here."));
                return failed.Task;
            }

            session.AccountType = _clientType;
            return Task.FromResult(session);
        }

        public Task SignOutAsync()
        {
            CurrentAccountSession = null;
            return Task.FromResult(0);
        }

        internal static bool HasToken(AccountSession session)
        {
            return session != null && (!string.IsNullOrEmpty(session.AccessToken) || !string.IsNullOrEmpty(session.RefreshToken));
        }
    }

    public class ServiceInfo
    {
        public string AppId { get; set; }

        public string ClientSecret { get; set; }

        public string ReturnUrl { get; set; }

        public string[] Scopes { get; set; }

        public string BaseUrl { get; set; }

        public string ServiceResource { get; set; }

        public ClientType AccountType { get; set; }

        public IAuthenticationProvider AuthenticationProvider { get; set; }

        public CredentialCache CredentialCache { get; set; }

        public IHttpProvider HttpProvider { get; set; }
    }

    public interface IServiceInfoProvider
    {
        Task<ServiceInfo> GetServiceInfo(AppConfig appConfig, CredentialCache credentialCache, IHttpProvider httpProvider, ClientType clientType);
    }

    /// <summary>
    /// Business service info from the app configuration. Without both the service endpoint and the
    /// resource, the real provider asks the Office 365 discovery service, which cannot be reached
    /// here: that fails with authenticationFailure.
    /// </summary>
    public class AdalServiceInfoProvider : IServiceInfoProvider
    {
        public Task<ServiceInfo> GetServiceInfo(AppConfig appConfig, CredentialCache credentialCache, IHttpProvider httpProvider, ClientType clientType)
        {
            return Task.Run(() =>
            {
                if (appConfig == null)
                    throw new ArgumentNullException("appConfig");
                if (string.IsNullOrEmpty(appConfig.ActiveDirectoryAppId))
                    throw OneDriveException.Create("authenticationFailure", "ActiveDirectoryAppId is required to authenticate a business client.");
                if (string.IsNullOrEmpty(appConfig.ActiveDirectoryServiceEndpointUrl) || string.IsNullOrEmpty(appConfig.ActiveDirectoryServiceResource))
                    throw OneDriveException.Create("authenticationFailure",
                        "No service endpoint and resource are configured, and the discovery service cannot be reached.");

                return new ServiceInfo
                {
                    AppId = appConfig.ActiveDirectoryAppId,
                    ReturnUrl = appConfig.ActiveDirectoryReturnUrl,
                    BaseUrl = appConfig.ActiveDirectoryServiceEndpointUrl,
                    ServiceResource = appConfig.ActiveDirectoryServiceResource,
                    AccountType = ClientType.Business,
                    AuthenticationProvider = new TokenAuthenticationProvider(ClientType.Business),
                    CredentialCache = credentialCache,
                    HttpProvider = httpProvider
                };
            });
        }
    }
}
