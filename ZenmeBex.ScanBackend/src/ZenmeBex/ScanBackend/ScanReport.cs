/*
 * Collects one document's delivery and zone results and keeps Status at the highest status added
 * so far.
 */
using System.Collections.Generic;

namespace ZenmeBex.ScanBackend
{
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
            DeliveryReports.Add(new Report() { Name = delivery, Status = status, Message = message});
            // Status only rises. A later report with a lower or equal status adds its entry
            // without changing Status.
            if (status > Status)
                Status = status;
        }

        public void AddZoneReport(string zone, ReportStatus status, string value = null)
        {
            // For zones, Message carries the value read or a warning text.
            ZoneReports.Add(new Report() { Name = zone, Status = status, Message = value });
            if (status > Status)
                Status = status;
        }
    }
}
