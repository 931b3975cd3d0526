/*
 * Log download request that picks a log type and a day span, defaulting to web logs over 7 days.
 */
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Web.Models
{
    public class DownloadLogViewModel
    {
        public LogType Type { get; set; }
        public int Days { get; set; }

        public DownloadLogViewModel()
        {
            Type = LogType.Web;
            Days = 7;
        }
    }
}
