namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// FTP server that devices scan to; LocalPath is the folder it stores the files in.
    /// </summary>
    public class FtpConfig
    {
        public string Server { get; set; }

        public int? Port { get; set; }

        public Credentials Credentials { get; set; }

        public string LocalPath { get; set; }

        public FtpConfig()
        {
            Credentials = new Credentials();
        }

        public bool IsConfigured()
        {
            return !string.IsNullOrEmpty(LocalPath);
        }
    }
}
