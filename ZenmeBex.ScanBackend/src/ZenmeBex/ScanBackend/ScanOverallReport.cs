/*
 * Summarizes a whole scan run: device, user and flow taken from a descriptor, the run's metadata,
 * and one ScanReport per document. Page count, document count and overall status are computed from
 * those reports on every read.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.ScanBackend
{
    public class ScanOverallReport
    {

        public long DeviceId { get; set; }

        public string DeviceName { get; set; }

        public string DeviceIp { get; set; }

        public string UserName { get; set; }

        public string Login { get; set; }

        public string Flow { get; set; }

        public Dictionary<string,string> Metadata { get; set; }

        public List<ScanReport> Reports { get; set; }

        public int NumberOfPages
        {
            get { return Reports.Sum(e => e.Pages); }
        }

        public int NumberOfDocuments
        {
            get { return Reports.Count; }
        }

        public ReportStatus Status
        {
            // The highest status among the documents is the overall status. With no reports, Max
            // throws InvalidOperationException.
            get { return Reports.Max(e => e.Status); }
        }

        public ScanOverallReport()
        {
            Reports = new List<ScanReport>();
        }

        public ScanOverallReport(Descriptor descriptor) : this()
        {
            DeviceId = descriptor.Device.Id;
            DeviceName = descriptor.Device.Name;
            DeviceIp = descriptor.Device.Ip;
            UserName = descriptor.User.UserName;
            Login = descriptor.User.Login();
            Flow = descriptor.Flow.Name;
            // The cast succeeds only when Parameters is a Dictionary<string,string> at run time;
            // otherwise it throws InvalidCastException.
            Metadata = (Dictionary<string,string>)descriptor.Parameters;
        }

    }
}
