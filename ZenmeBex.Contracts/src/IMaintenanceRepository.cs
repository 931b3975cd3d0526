namespace ZenmeBex.Contracts
{
    /// <summary>
    /// Interface for internal maintenance of the core
    /// </summary>
    public interface IMaintenanceRepository
    {
        /// <summary>
        /// Updates stats
        /// </summary>
        void RunUpdateStats();

        /// <summary>
        /// Recreates all stats
        /// </summary>
        void RunUpdateStatsFullScan();

        /// <summary>
        /// Rebuilds all indexes and statistics in the database to imorove performance
        /// </summary>
        void RebuildIndex();

        /// <summary>
        /// Fix invalid credentials
        /// </summary>
        void FixCredentials();
    }
}
