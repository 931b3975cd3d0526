/*
 * Copies what a scan page needs from a scan flow and a device, plus the caller's separate flag and
 * code.
 */
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class PerformScanViewModel
    {
        public long FlowId { get; set; }

        public bool Separate { get; set; }

        public string Code { get; set; }

        public string Ip { get; set; }

        public string Name { get; set; }

        public string Destination { get; set; }

        /// <summary>
        /// Requires flow, flow.Destination and device to be non-null, since each is dereferenced.
        /// </summary>
        public PerformScanViewModel(ScanFlow flow, Device device, bool separate, string code)
        {
            FlowId = flow.Id;
            Name = flow.Name;
            Destination = flow.Destination.Name;
            Separate = separate;
            Code = code;
            Ip = device.Ip;
        }
    }
}
