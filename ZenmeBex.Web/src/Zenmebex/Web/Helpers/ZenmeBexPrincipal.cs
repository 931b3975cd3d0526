/*
 * Role-based principal that also carries the numeric user id and, when built from a User entity,
 * that entity itself.
 */
namespace ZenmeBex.Web.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Principal;

    using ZenmeBex.Contracts;
    using ZenmeBex.Contracts.Entities;

    public class ZenmeBexPrincipal : GenericPrincipal
    {
        public long Id { get; set; }

        public User User { get; set; }

        public ZenmeBexPrincipal(long id, IIdentity identity, IEnumerable<string> roles) 
            : base(identity, roles.ToArray())
        {
            Id = id;
        }

        /// <summary>
        /// Reads user.Id before anything else, so a null user throws; the other constructor leaves
        /// User null.
        /// </summary>
        public ZenmeBexPrincipal(User user, IIdentity identity, IEnumerable<string> roles) 
            : this(user.Id, identity, roles)
        {
            this.Id = user.Id;
            this.User = user;
        }
    }
}
