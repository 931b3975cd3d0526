// Stand-in for System.DirectoryServices.AccountManagement: how a PrincipalContext binds.
namespace System.DirectoryServices.AccountManagement
{
    [Flags]
    public enum ContextOptions
    {
        SimpleBind = 2
    }
}
