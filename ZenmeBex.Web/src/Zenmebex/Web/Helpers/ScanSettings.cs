namespace ZenmeBex.Web.Helpers
{
    /// <summary>
    /// A scan started on a device from the server: who scans with which flow, and the scan options
    /// chosen on the panel, as the panel sends them.
    /// </summary>
    public class ScanSettings
    {
        public string UserId { get; set; }
        public string DeviceId { get; set; }
        public string FlowId { get; set; }
        public string ParameterFile { get; set; }
        public string SeparateCode { get; set; }
        public string Separate { get; set; }
        public string MediaSize { get; set; }
        public string Colority { get; set; }
        public string Resolution { get; set; }
        public string Sides { get; set; }
    }
}
