/*
 * Exception carrying a message and, when given, the underlying exception that caused it.
 */
using System;

namespace ZenmeBex.Web.UserImport
{
    public class ConnectionException : Exception
    {
        /// <summary>
        /// The source exception becomes InnerException, keeping the original error available to
        /// handlers.
        /// </summary>
        public ConnectionException(String msg, Exception source) : base(msg, source)
        {
        }

        public ConnectionException(String msg) : base(msg)
        {
        }
    }
}
