namespace ZenmeBex.ScanBackend.Reports
{
    /// <summary>
    /// Base report generator. All generators must be derived from the base
    /// </summary>
    public interface IReportGenerator
    {
        /// <summary>
        /// Generate report to the given file
        /// </summary>
        /// <param name="filename">Filename for printer or printing tool.</param>
        /// <param name="report">Output report data</param>
        string Generate(string filename, ScanOverallReport report);
    }
}
