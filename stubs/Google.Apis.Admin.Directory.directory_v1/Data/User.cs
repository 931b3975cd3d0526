// Stand-in for Google.Apis.Admin.Directory.directory_v1: a directory user.
using System.Collections.Generic;

namespace Google.Apis.Admin.Directory.directory_v1.Data
{
    public class User
    {
        public virtual string Id { get; set; }

        public virtual UserName Name { get; set; }

        public virtual string PrimaryEmail { get; set; }

        public virtual IList<string> Aliases { get; set; }

        public virtual IList<string> NonEditableAliases { get; set; }

        public virtual IList<UserOrganization> Organizations { get; set; }

        public virtual IList<UserExternalId> ExternalIds { get; set; }

        /// <summary>
        /// Custom schema name to its fields (field name to value).
        /// </summary>
        public virtual IDictionary<string, IDictionary<string, object>> CustomSchemas { get; set; }
    }

    public class UserName
    {
        public virtual string GivenName { get; set; }

        public virtual string FamilyName { get; set; }
    }

    public class UserOrganization
    {
        public virtual string Department { get; set; }
    }

    public class UserExternalId
    {
        public virtual string Value { get; set; }
    }

    /// <summary>
    /// One page of users.
    /// </summary>
    public class Users
    {
        public virtual IList<User> UsersValue { get; set; }

        public virtual string NextPageToken { get; set; }
    }
}
