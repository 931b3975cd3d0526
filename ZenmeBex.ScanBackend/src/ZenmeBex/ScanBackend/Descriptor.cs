/*
 * Holds the user, scan flow, device and leftover parameters that a descriptor parser resolved for
 * one job.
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
