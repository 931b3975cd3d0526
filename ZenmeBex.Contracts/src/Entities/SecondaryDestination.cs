/*
 * Ties a scan flow to a further destination, with delivery flags, a report format and a custom
 * format text; it carries no logic.
 */
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities {
	public class SecondaryDestination : IBaseEntity {
        public long Id { get; set; }
        public ScanFlow ScanFlow { get; set; }
        public virtual Destination Destination { get; set; }
        public bool DeliverReport { get; set; }
        public bool DeliverAlways { get; set; }
        public bool Overall { get; set; }
        public ReportFormat Format { get; set; }
        public string CustomFormat { get; set; }
    }
}
