/*
 * An exception that only passes its message to the base Exception and adds no members.
 */
using System;

namespace ZenmeBex.KonicaMinolta.Exceptions
{
    public class AuthenticationException : Exception
    {
        public AuthenticationException(string msg) : base(msg)
        {
        }
    }
}
