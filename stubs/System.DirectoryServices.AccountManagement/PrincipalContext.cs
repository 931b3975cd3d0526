// Stand-in for System.DirectoryServices.AccountManagement: a directory (sign-in service) that
// can't be reached here; every lookup through it fails.
namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalContext : IDisposable
    {
        private string Name { get; set; }

        public PrincipalContext(ContextType contextType, string name, string container, ContextOptions options, string userName, string password)
        {
            Name = name;
        }

        internal PrincipalServerDownException ServerDown()
        {
            return new PrincipalServerDownException(string.Format("The server {0} could not be contacted.", Name));
        }

        public void Dispose()
        {
        }
    }
}
