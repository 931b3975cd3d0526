namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// The WebDAV scan target of the service: devices send their scans to Ip and Port.
    /// </summary>
    public class WebDavConfig
    {
        public bool Enable { get; set; }

        public string Ip { get; set; }

        public int Port { get; set; }

        public bool Ssl { get; set; }

        /// <summary>
        /// The listener prefix: every address of the machine at Port.
        /// </summary>
        public string Binding
        {
            get { return string.Format("{0}://+:{1}/", Ssl ? "https" : "http", Port); }
        }
    }
}
