// Stand-in for System.DirectoryServices.AccountManagement: an account read from the directory.
// No account is ever read here, since the directory can't be reached.
namespace System.DirectoryServices.AccountManagement
{
    public abstract class Principal
    {
        internal PrincipalContext Context { get; private set; }

        public Guid? Guid { get; private set; }

        public string DistinguishedName { get; private set; }

        public string SamAccountName { get; set; }

        protected Principal(PrincipalContext context)
        {
            Context = context;
        }

        public object GetUnderlyingObject()
        {
            throw Context.ServerDown();
        }
    }
}
