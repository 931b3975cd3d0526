/*
 * Chooses a report writer by format, creating a fresh one on each call, and runs it on the overall
 * report to produce the output path.
 */
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.ScanBackend.Reports
{
    public static class ReportGeneratorFactory
    {
        public static string Create(ReportFormat format, string custom, string filename, ScanOverallReport report)
        {
            return Generator(format, custom).Generate(filename, report);
        }

        private static IReportGenerator Generator(ReportFormat format, string custom)
        {
            switch (format)
            {
                case ReportFormat.Json:
                    return new JsonReportGenerator();
                case ReportFormat.Xml:
                    return new XmlReportGenerator();
                case ReportFormat.Custom:
                    // The custom argument is read only here, as the JSON template definition; Json
                    // and Xml ignore it.
                    return new CustomReportGenerator(custom);
                default:
                    return null;
            }
        }
    }
}
