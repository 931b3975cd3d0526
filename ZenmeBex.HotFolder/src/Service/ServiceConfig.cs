/*
 * Settings filled by ZenmeBexService.LoadConfig and OnStart: WebDAV options, PDF compaction and
 * the server URL.
 */
using ZenmeBex.Contracts.Configuration;

namespace ZenmeBex.Service
{
    public class ServiceConfig
    {
        public WebDavConfig WebDavConfig { get; set; }

        public bool CompactPdf { get; set; }

        public string ZenmeBexUrl { get; set; }

        public ServiceConfig()
        {
        }
    }
}
