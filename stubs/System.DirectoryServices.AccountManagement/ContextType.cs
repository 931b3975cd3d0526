// Stand-in for System.DirectoryServices.AccountManagement: the kind of store a PrincipalContext binds to.
namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Domain = 1
    }
}
