using System;

namespace ZenmeBex.Web.Helpers
{
    /// <summary>
    /// An error whose message is shown to the user; HandleWebExceptionAttribute answers it with
    /// status 400 and the message as the body.
    /// </summary>
    public class WebException : Exception
    {
        public WebException(string message) : base(message)
        {
        }

        public WebException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
