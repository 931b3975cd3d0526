using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Storage
{
    public abstract class BaseReadOnlyStorage : BaseStorage
    {
        /// <summary>
        /// Connection and user pass unchanged to BaseStorage; this class keeps no state of its own.
        /// </summary>
        public BaseReadOnlyStorage(string connection, User user) : base(connection, user)
        {
        }
    }
}
