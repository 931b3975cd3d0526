// Stand-in for System.DirectoryServices.AccountManagement: the directory server could not be reached.
using System;

namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalServerDownException : Exception
    {
        public PrincipalServerDownException(string message) : base(message)
        {
        }
    }
}
