using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    /// <summary>
    /// Repository for logs about unauthorized access
    /// </summary>
    public interface IUnauthorizedAccessRepository : IBaseRepository<UnauthorizedAccess>
    {
        /// <summary>
        /// Removes all log entries from the database for given value
        /// </summary>
        /// <param name="value">processor ID or IP address</param>
        void Delete(string value);
    }
}
