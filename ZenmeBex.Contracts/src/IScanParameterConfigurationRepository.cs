using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    /// <summary>
    /// Interface for ScanParameterConfiguration repeository
    /// </summary>
    public interface IScanParameterConfigurationRepository : IBaseRepository<ScanParameterConfiguration>
    {
        /// <summary>
        /// Deletes whole collection
        /// </summary>
        /// <param name="conf">ScanParameterConfiguration colleciton</param>
        void Delete(IEnumerable<ScanParameterConfiguration> conf);
    }
}
