namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Print settings; the Hold values count days, or hours where their interval is "h".
    /// </summary>
    public class PrintConfig
    {
        public bool UseSharedSpooler { get; set; }

        public bool DisableQueues { get; set; }

        public bool UsePreviewAnalyzer { get; set; }

        public bool UseProjects { get; set; }

        public int HoldUnprinted { get; set; }

        public string HoldUnprintedInterval { get; set; }

        public int HoldAfterPrint { get; set; }

        public string HoldAfterPrintInterval { get; set; }
    }
}
