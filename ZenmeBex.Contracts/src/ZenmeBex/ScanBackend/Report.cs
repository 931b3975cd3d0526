/*
 * Collects scan outcomes at three levels: a named Report for each delivery or zone, a ScanReport
 * for each produced document, and a ScanOverallReport for a whole scan run. A status only rises,
 * because ReportStatus is ordered Ok, Warning, Failed and the highest value wins.
 */
using NLog;
using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.ScanBackend
{
    public enum ReportStatus
    {
        Ok,
        Warning,
        Failed
    }

    public class Report
    {
        public string Name { get; set; }

        public ReportStatus Status { get; set; }

        public string Message { get; set; }
    }

    public class ScanReport
    {
        public ReportStatus Status { get; set; }

        public int Pages { get; set; }

        public List<Report> DeliveryReports { get; set; }

        public List<Report> ZoneReports { get; set; }

        public string Filename { get; set; }

        public ScanReport()
        {
            Status = ReportStatus.Ok;
            DeliveryReports = new List<Report>();
            ZoneReports = new List<Report>();
        }

        public void AddDeliveryReport(string delivery, ReportStatus status, string message = null)
        {
            DeliveryReports.Add(new Report { Name = delivery, Status = status, Message = message });
            // Relies on the enum order: adding a Warning to an Ok report makes it Warning, and a
            // later Ok leaves it unchanged.
            if (status > Status)
            {
                Status = status;
            }
        }

        public void AddZoneReport(string zone, ReportStatus status, string value = null)
        {
            // A zone's read value goes into Message, and Status rises the same way as for
            // deliveries.
            ZoneReports.Add(new Report { Name = zone, Status = status, Message = value });
            if (status > Status)
            {
                Status = status;
            }
        }
    }

    public class ScanOverallReport
    {
        public long DeviceId { get; set; }

        public string DeviceName { get; set; }

        public string DeviceIp { get; set; }

        public string UserName { get; set; }

        public string Login { get; set; }

        public string Flow { get; set; }

        public Dictionary<string, string> Metadata { get; set; }

        public List<ScanReport> Reports { get; set; }

        public int NumberOfPages
        {
            get
            {
                // Sums pages over all documents; an empty list gives 0.
                return Reports.Sum(e => e.Pages);
            }
        }

        public int NumberOfDocuments
        {
            get
            {
                return Reports.Count;
            }
        }

        public ReportStatus Status
        {
            get
            {
                // Max on an empty list throws, so reading Status needs at least one report.
                return Reports.Max(e => e.Status);
            }
        }

        public ScanOverallReport()
        {
            Reports = new List<ScanReport>();
        }

        public ScanOverallReport(Descriptor descriptor) : this()
        {
            // The descriptor's device, user and flow must all be set.
            DeviceId = descriptor.Device.Id;
            DeviceName = descriptor.Device.Name;
            DeviceIp = descriptor.Device.Ip;
            UserName = descriptor.User.UserName;
            Login = descriptor.User.Login();
            Flow = descriptor.Flow.Name;
            // A cast, not a copy: Metadata is the descriptor's own dictionary, and any other
            // IDictionary type makes the cast throw.
            Metadata = (Dictionary<string, string>)descriptor.Parameters;
        }
    }
}
