/*
 * Carries a request to print items from one connector on a device: the connector ID, device IP,
 * item IDs, a parent value and print options.
 */
using ZenmeBex.Ipp;

namespace ZenmeBex.Web.Models
{
    public class ConnectorItemsPrintRequest
    {
        public long ConnectorId { get; set; }

        public string DeviceIp { get; set; }

        public string[] Ids { get; set; }

        public string Parent { get; set; }

        public PrintOptions Options { get; set; }
    }
}
