// Stand-in for System.DirectoryServices.AccountManagement: a user account, and the query pattern
// a PrincipalSearcher takes.
namespace System.DirectoryServices.AccountManagement
{
    public class UserPrincipal : Principal
    {
        public bool? Enabled { get; set; }

        public string GivenName { get; set; }

        public string Surname { get; set; }

        public string EmailAddress { get; set; }

        public string HomeDirectory { get; set; }

        public UserPrincipal(PrincipalContext context) : base(context)
        {
        }

        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            // Always throws here; the library returns the matching account, or null.
            throw context.ServerDown();
        }
    }
}
