/*
 * Scan settings, created empty by each new Config and saved in its JSON.
 */
namespace ZenmeBex.Contracts.Configuration
{
    public class ScanConfig
    {
        public string Scan2OdDirectory { get; set; }

        public int MaxTasks { get; set; }
    }
}
