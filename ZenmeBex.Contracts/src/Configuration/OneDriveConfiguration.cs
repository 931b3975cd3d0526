namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Settings of the OneDrive destinations: the refresh token and target folder, and for
    /// OneDrive for Business the Azure AD application and the discovered service.
    /// </summary>
    public class OneDriveConfiguration
    {
        public string Path { get; set; }

        public string Token { get; set; }

        public string ClientId { get; set; }

        public string ReturnUri { get; set; }

        public string EndpointUri { get; set; }

        public string ResourceId { get; set; }

        public bool IsAuthorized()
        {
            return !string.IsNullOrEmpty(Token);
        }
    }
}
