/*
 * Carries permission flags for copy, print, scan and colour, a web interface value, and counts of
 * flows, connectors and projects.
 */
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.HelperObjects
{
    public class AccessInfo
    {
        public bool Copy { get; set; }
        public bool Print { get; set; }
        public bool Scan { get; set; }
        public bool Color { get; set; }
        public WebInterface Interface { get; set; }
        public int Flows { get; set; }
        public int Connectors { get; set; }
        public int Projects { get; set; }
    }
}
