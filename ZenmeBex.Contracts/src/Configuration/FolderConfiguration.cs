namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Settings of the folder destination (JSON in its connection string): the target path and,
    /// for a network share, the account that connects to it.
    /// </summary>
    public class FolderConfiguration
    {
        public string Path { get; set; }

        public string Login { get; set; }

        public string Domain { get; set; }

        public string Password { get; set; }

        public bool IsDfs { get; set; }

        public bool Overwrite { get; set; }

        /// <summary>
        /// User name form for "net use"; [LOGIN] and [DOMAIN] are replaced.
        /// </summary>
        public string NetUseUserFormat { get; set; }

        /// <summary>
        /// A login means the share is connected with these credentials.
        /// </summary>
        public bool UseAuthentication()
        {
            return !string.IsNullOrEmpty(Login);
        }
    }
}
