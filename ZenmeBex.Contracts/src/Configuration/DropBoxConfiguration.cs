namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Settings of the Dropbox destination: the access token and the target folder.
    /// </summary>
    public class DropBoxConfiguration
    {
        public string Token { get; set; }

        public string Path { get; set; }

        public bool IsAuthorized()
        {
            return !string.IsNullOrEmpty(Token);
        }
    }
}
