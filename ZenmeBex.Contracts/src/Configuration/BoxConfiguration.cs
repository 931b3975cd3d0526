namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Settings of the Box destination: the OAuth token pair and the target folder.
    /// </summary>
    public class BoxConfiguration
    {
        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        public string Path { get; set; }

        public bool IsAuthorized()
        {
            return !string.IsNullOrEmpty(AccessToken) && !string.IsNullOrEmpty(RefreshToken);
        }
    }
}
