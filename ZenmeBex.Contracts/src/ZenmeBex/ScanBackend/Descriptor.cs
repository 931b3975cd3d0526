/*
 * Bundles what a scan run needs: the flow, the user, the device and string parameters.
 */
using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;

namespace ZenmeBex.ScanBackend
{
    public class Descriptor
    {
        public ScanFlow Flow { get; set; }

        public User User { get; set; }

        public Device Device { get; set; }

        public IDictionary<string, string> Parameters { get; set; }
    }
}
