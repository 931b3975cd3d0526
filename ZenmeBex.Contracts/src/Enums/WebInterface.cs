using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    /// <summary>
    /// Type of web interface
    /// </summary>
    [LocalizableEnum]
    public enum WebInterface
    {
        /// <summary>
        /// Normal user interface
        /// </summary>
        User,

        /// <summary>
        /// Department manager
        /// </summary>
        DepartmentManager,

        /// <summary>
        /// Manager
        /// </summary>
        Manager,

        /// <summary>
        /// Administrator
        /// </summary>
        Admin,

        /// <summary>
        /// Local administrator.
        /// </summary>
        LocalAdmin,

        // All the interfaces (the administrator in api/Access).
        All = 5
    }
}
