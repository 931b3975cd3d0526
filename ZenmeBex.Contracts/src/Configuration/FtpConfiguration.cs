namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Settings of the FTP destination ("host" or "host:port") and of the WebDAV destination (base
    /// address), with the folder the files go to.
    /// </summary>
    public class FtpConfiguration
    {
        public string Server { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string Path { get; set; }
    }
}
