namespace ZenmeBex.Contracts.Dto
{
    /// <summary>
    /// Templates of a custom scan report: the whole report, one line per file, and one line per
    /// destination and per zone of a file.
    /// </summary>
    public class CustomReport
    {
        public string Report { get; set; }

        public string File { get; set; }

        public string Destination { get; set; }

        public string Zone { get; set; }
    }
}
