/*
 * Holds one named zone or delivery result with its status and message.
 */
namespace ZenmeBex.ScanBackend
{
    public class Report
    {
        public string Name { get; set; }
        public ReportStatus Status { get; set; }
        public string Message { get; set; }
    }
}
