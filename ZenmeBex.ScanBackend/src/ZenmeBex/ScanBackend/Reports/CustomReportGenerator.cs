/*
 * Renders a scan report from templates in a JSON CustomReport definition and writes it to exactly
 * the file name given. The overall template is filled twice through DynamicString: first with the
 * scan metadata and the current time, then with device, user, flow, count and status fields. The
 * files and errors values come from rendering the File template once per scan report. Each of
 * those embeds zone and destination entries rendered from their own templates.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.ScanBackend.Reports
{
    class CustomReportGenerator : IReportGenerator
    {
        public CustomReport Format { get; set; }

        public CustomReportGenerator(string report)
        {
            // The definition is parsed once per generator, so null or malformed JSON fails here,
            // before any file is written.
            Format = JsonConvert.DeserializeObject<CustomReport>(report);
        }

        public string Generate(string filename, ScanOverallReport report)
        {
            var overall = new DynamicString(Format.Report, report.Metadata).InjectDateTime(DateTime.Now);

            overall = new DynamicString(overall.ToString(), new Dictionary<string, string>
            {
                {"device_id", report.DeviceId.ToString()},
                {"device_ip", report.DeviceIp},
                {"device_name", report.DeviceName},
                {"user_name", report.UserName},
                {"user_login", report.Login},
                {"flow_name", report.Flow},
                {"files_count", report.NumberOfDocuments.ToString()},
                {"pages_count", report.NumberOfPages.ToString()},
                {"status", report.Status.ToString()},
                {"files", GenerateFiles(report.Reports)},
                {"errors", GenerateFiles(report.Reports, true)}
            });

            // Unlike the JSON and XML generators, this one keeps the extension of filename as
            // given.
            File.WriteAllText(filename, overall.ToString());

            return filename;
        }


        private string GenerateFiles(IEnumerable<ScanReport> reports, bool onlyErrors = false)
        {
            var sb = new StringBuilder();

            // With onlyErrors, a file is listed only if its status is not Ok, and inside it only
            // zones and destinations that are not Ok appear. A Warning file with one Ok zone and
            // one Warning zone shows just the Warning zone.
            foreach (var report in onlyErrors ? reports.Where(e => e.Status != ReportStatus.Ok) : reports)
            {
                var file = new DynamicString(Format.File, new Dictionary<string, string>
                {
                    {"zones", GeneratePartialReports(Format.Zone, report.ZoneReports, onlyErrors)},
                    {"destinations", GeneratePartialReports(Format.Destination, report.DeliveryReports, onlyErrors)},
                    {"status", report.Status.ToString()},
                    {"pages", report.Pages.ToString()},
                    {"file_name", report.Filename}
                });

                sb.AppendLine(file.ToString());
            }

            return sb.ToString();
        }

        private static string GeneratePartialReports(string format, IEnumerable<Report> reports, bool onlyErrors)
        {
            var sb = new StringBuilder();

            foreach (var partial in onlyErrors ? reports.Where(e => e.Status != ReportStatus.Ok) : reports)
            {
                var destination = new DynamicString(format, new Dictionary<string, string>
                {
                    {"status", partial.Status.ToString()},
                    {"name", partial.Name},
                    {"message", partial.Message}
                });

                sb.AppendLine(destination.ToString());
            }

            return sb.ToString();
        }

    }
}
