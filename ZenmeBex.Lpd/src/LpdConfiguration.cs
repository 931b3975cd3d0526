namespace ZenmeBex.Lpd
{
    /// <summary>
    /// Where the daemon listens: an empty Ip means every address of the machine.
    /// </summary>
    public class LpdConfiguration
    {
        /// <summary>
        /// The port RFC 1179 gives the line printer daemon.
        /// </summary>
        public const int LpdPort = 515;

        public string Ip { get; set; }

        public int Port { get; set; }

        /// <summary>
        /// Every address, port 515.
        /// </summary>
        public static LpdConfiguration Default
        {
            get { return new LpdConfiguration { Port = LpdPort }; }
        }
    }
}
