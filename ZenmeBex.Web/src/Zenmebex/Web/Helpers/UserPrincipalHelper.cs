using System.Linq;
using System.Security.Principal;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Web.Helpers
{
    public static class UserPrincipalHelper
    {
        /// <summary>
        /// True when the principal has any of the roles; the roles are the interface names that
        /// MvcApplication puts into the principal.
        /// </summary>
        public static bool IsInRole(this IPrincipal principal, params WebInterface[] roles)
        {
            return roles.Any(role => principal.IsInRole(role.ToString()));
        }
    }
}
