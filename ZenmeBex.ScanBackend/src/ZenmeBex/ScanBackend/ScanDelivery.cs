using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend
{
    /// <summary>
    /// Provide delivery on assigned target
    /// </summary>
    public interface ScanDelivery
    {
        /// <summary>
        /// User to which will be scanned document deliver
        /// </summary>
        User User { get; set;}

        /// <summary>
        /// databse connection string
        /// </summary>
        string ConnectionString { get; set; }

        /// <summary>
        /// Create new abstract delivery
        /// </summary>
        /// <returns>Returns true if success</returns>
        bool CreateDelivery();

        /// <summary>
        /// Check if delivery can be assigned
        /// </summary>
        bool CanDeliver();

        /// <summary>
        /// when a report is defined, its going to be delivered after the document
        /// </summary>
        /// <param name="blocks"></param>
        void DoReportDelivery(IList<ScanBlock> blocks);

        /// <summary>
        /// Assign delivery to the storage
        /// </summary>
        /// <param name="blocks">Real stored documents</param>
        void DoDelivery(IList<ScanBlock> blocks);

        /// <summary>
        /// Finish delivery after all operation is exacuted
        /// </summary>
        void FinishDelivery();

        /// <summary>
        /// Resets attached storage configuration
        /// </summary>
        /// <param name="configuration">The new configuration of the attached storage</param>
        void Reset(string configuration);
    }
}
