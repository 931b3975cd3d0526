namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// SharePoint Online adds the Azure AD application and the OAuth refresh token.
    /// </summary>
    public class SharepointOnlineConfiguration : SharepointConfiguration
    {
        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string RefreshToken { get; set; }
    }
}
