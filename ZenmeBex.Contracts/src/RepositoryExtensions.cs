using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    /// <summary>
    /// Lookups by Id under the parameter names some callers give: activeOnly for the device
    /// repository's active flag, level for the user repository's display mode.
    /// </summary>
    public static class RepositoryExtensions
    {
        public static Device Get(this IDeviceRepository repository, long id, bool activeOnly)
        {
            return repository.Get(id, activeOnly);
        }

        public static User Get(this IUserRepository repository, long id, int level)
        {
            return repository.Get(id, level);
        }
    }
}
