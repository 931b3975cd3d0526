namespace ZenmeBex.Web.Models
{
    /// <summary>
    /// Used for json parsing
    /// </summary>
    public class LocalMonitorData
    {
        public LocalDevice Device { get; set; }
        public LocalJob Job { get; set; }
        public string Login { get; set; }
    }
}
