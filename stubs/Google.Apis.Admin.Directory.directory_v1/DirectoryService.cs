// Stand-in for Google.Apis.Admin.Directory.directory_v1: the Admin SDK Directory service.
using System.Collections.Generic;
using Google.Apis.Services;

namespace Google.Apis.Admin.Directory.directory_v1
{
    /// <summary>
    /// Google's Directory service is a sign-in service on Google's servers, which can't be reached
    /// from here: the service is made as usual, and every request it sends fails (see
    /// DirectoryRequest).
    /// </summary>
    public class DirectoryService : BaseClientService
    {
        public DirectoryService(Initializer initializer) : base(initializer)
        {
            Users = new UsersResource(this);
            Groups = new GroupsResource(this);
            Members = new MembersResource(this);
        }

        public override string Name => "admin";

        public override string BaseUri => "https://admin.googleapis.com/";

        public override string BasePath => string.Empty;

        public override IList<string> Features => new string[0];

        public virtual UsersResource Users { get; }

        public virtual GroupsResource Groups { get; }

        public virtual MembersResource Members { get; }

        /// <summary>
        /// The OAuth scopes a credential asks for.
        /// </summary>
        public static class Scope
        {
            public const string AdminDirectoryUserReadonly = "https://www.googleapis.com/auth/admin.directory.user.readonly";

            public const string AdminDirectoryGroupReadonly = "https://www.googleapis.com/auth/admin.directory.group.readonly";
        }
    }
}
