// Stand-in for Microsoft.OneDrive.Sdk: the client, whose drive requests work on a local folder.
using System;
using System.Threading.Tasks;

namespace Microsoft.OneDrive.Sdk
{
    public interface IOneDriveClient
    {
        IAuthenticationProvider AuthenticationProvider { get; }

        ServiceInfo ServiceInfo { get; set; }

        bool IsAuthenticated { get; }

        DriveRequestBuilder Drive { get; }

        Task<AccountSession> AuthenticateAsync();
    }

    /// <summary>
    /// The drive is a folder under ONEDRIVE_STUB_DIR (default: OneDriveStub in the temp folder):
    /// Personal for Microsoft account clients, Business for business clients. Requests need an
    /// account session holding a token (see AuthenticateAsync); no request leaves the machine.
    /// </summary>
    public class OneDriveClient : IOneDriveClient
    {
        private readonly AppConfig _appConfig;
        private readonly CredentialCache _credentialCache;
        private readonly IHttpProvider _httpProvider;
        private readonly IServiceInfoProvider _serviceInfoProvider;
        private readonly ClientType _clientType;

        public OneDriveClient(AppConfig appConfig, CredentialCache credentialCache = null, IHttpProvider httpProvider = null,
            IServiceInfoProvider serviceInfoProvider = null, ClientType clientType = ClientType.Consumer)
        {
            if (appConfig == null)
                throw new ArgumentNullException("appConfig");

            _appConfig = appConfig;
            _credentialCache = credentialCache;
            _httpProvider = httpProvider ?? new HttpProvider();
            _serviceInfoProvider = serviceInfoProvider ?? (clientType == ClientType.Business ? new AdalServiceInfoProvider() : null);
            _clientType = clientType;
            Drive = new DriveRequestBuilder(new LocalDrive(this, clientType));
        }

        /// <summary>Null until ServiceInfo is set (by AuthenticateAsync or by the caller).</summary>
        public IAuthenticationProvider AuthenticationProvider
        {
            get { return ServiceInfo == null ? null : ServiceInfo.AuthenticationProvider; }
        }

        public ServiceInfo ServiceInfo { get; set; }

        public bool IsAuthenticated
        {
            get { return AuthenticationProvider != null && TokenAuthenticationProvider.HasToken(AuthenticationProvider.CurrentAccountSession); }
        }

        public DriveRequestBuilder Drive { get; private set; }

        /// <summary>
        /// Gets the service info when it is missing, then accepts the current account session's
        /// token; see TokenAuthenticationProvider for what fails.
        /// </summary>
        public async Task<AccountSession> AuthenticateAsync()
        {
            if (ServiceInfo == null)
            {
                if (_serviceInfoProvider == null)
                    throw OneDriveException.Create("authenticationFailure", "No service info provider to authenticate with.");
                ServiceInfo = await _serviceInfoProvider.GetServiceInfo(_appConfig, _credentialCache, _httpProvider, _clientType);
            }
            return await AuthenticationProvider.AuthenticateAsync();
        }

        /// <summary>
        /// A Microsoft account client signed in with the refresh token, which is accepted without a
        /// round trip to the Microsoft account service. An empty refresh token fails with
        /// authenticationFailure.
        /// </summary>
        public static async Task<IOneDriveClient> GetSilentlyAuthenticatedMicrosoftAccountClient(string appId, string returnUrl,
            string[] scopes, string clientSecret, string refreshToken, IServiceInfoProvider serviceInfoProvider = null,
            CredentialCache credentialCache = null, IHttpProvider httpProvider = null)
        {
            if (string.IsNullOrEmpty(refreshToken))
                throw OneDriveException.Create("authenticationFailure", "Refresh token is required for silent authentication.");

            var appConfig = new AppConfig
            {
                MicrosoftAccountAppId = appId,
                MicrosoftAccountClientSecret = clientSecret,
                MicrosoftAccountReturnUrl = returnUrl,
                MicrosoftAccountScopes = scopes
            };
            var client = new OneDriveClient(appConfig, credentialCache, httpProvider, serviceInfoProvider, ClientType.Consumer);
            if (serviceInfoProvider != null)
            {
                client.ServiceInfo = await serviceInfoProvider.GetServiceInfo(appConfig, credentialCache, httpProvider, ClientType.Consumer);
            }
            else
            {
                client.ServiceInfo = new ServiceInfo
                {
                    AppId = appId,
                    ClientSecret = clientSecret,
                    ReturnUrl = returnUrl,
                    Scopes = scopes,
                    BaseUrl = "https://api.onedrive.com/v1.0",
                    AccountType = ClientType.Consumer,
                    AuthenticationProvider = new TokenAuthenticationProvider(ClientType.Consumer),
                    CredentialCache = credentialCache,
                    HttpProvider = httpProvider
                };
            }
            client.AuthenticationProvider.CurrentAccountSession = new AccountSession { ClientId = appId, RefreshToken = refreshToken };
            await client.AuthenticateAsync();
            return client;
        }
    }
}
