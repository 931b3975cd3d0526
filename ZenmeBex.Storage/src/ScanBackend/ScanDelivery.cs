using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend
{
    /// <summary>
    /// Contract for one scan destination. The configuration is taken by setting ConnectionString or
    /// by Reset. A false result from CreateDelivery or CanDeliver
    /// means the provider cannot take the scan.
    /// </summary>
    public interface ScanDelivery
    {
        /// <summary>
        /// Gets or sets scan user.
        /// </summary>
        User User { get; set; }

        /// <summary>
        /// Gets or sets connection string of scan provider.
        /// </summary>
        string ConnectionString { get; set; }


        /// <summary>
        /// Creates temp directory and other preparation.
        /// </summary>
        /// <returns><c>true</c> if delivery can be created; otherwise, <c>false</c>.</returns>
        bool CreateDelivery();

        /// <summary>
        /// Determines whether this provider can deliver the scan to its destination.
        /// </summary>
        /// <returns><c>true</c> if this instance can deliver; otherwise, <c>false</c>.</returns>
        bool CanDeliver();

        /// <summary>
        /// Does preparation delivery of report.
        /// </summary>
        /// <param name="blocks">The blocks.</param>
        void DoReportDelivery(IList<ScanBlock> blocks);

        /// <summary>
        /// Deliveries the specified blocks to target provider.
        /// </summary>
        /// <param name="blocks">The blocks.</param>
        void DoDelivery(IList<ScanBlock> blocks);

        /// <summary>
        /// Finishes the delivery.
        /// </summary>
        void FinishDelivery();

        /// <summary>
        /// Resets the specified configuration
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        void Reset(string configuration);
    }
}
