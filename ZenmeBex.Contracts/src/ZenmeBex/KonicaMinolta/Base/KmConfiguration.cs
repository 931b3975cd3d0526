/*
 * Connection settings for a device endpoint: address, port, SSL flag and certificate, plus a
 * compact-PDF option.
 */
namespace ZenmeBex.KonicaMinolta.Base
{
    public class KmConfiguration
    {
        public string Ip { get; set; }
        public bool Ssl { get; set; }
        public int Port { get; set; }
        public string Certificate { get; set; }
        public bool CompactPdf { get; set; }
    }
}
