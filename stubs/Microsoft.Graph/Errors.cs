// Stand-in for Microsoft.Graph: the error a Graph request fails with.
using System;
using System.Net;

namespace Microsoft.Graph
{
    public class Error
    {
        public string Code { get; set; }

        public string Message { get; set; }
    }

    public class ServiceException : Exception
    {
        public ServiceException(Error error, Exception innerException = null)
            : this(error, HttpStatusCode.InternalServerError, innerException)
        {
        }

        public ServiceException(Error error, HttpStatusCode statusCode, Exception innerException = null)
            : base(error == null ? null : string.Format("Code: {0}\r\nMessage: {1}", error.Code, error.Message), innerException)
        {
            Error = error;
            StatusCode = statusCode;
        }

        public Error Error { get; private set; }

        public HttpStatusCode StatusCode { get; private set; }

        /// <summary>
        /// Only the top-level code is checked here, while Graph's IsMatch also searches the error's
        /// nested inner errors.
        /// </summary>
        public bool IsMatch(string errorCode)
        {
            return Error != null && string.Equals(Error.Code, errorCode, StringComparison.OrdinalIgnoreCase);
        }
    }
}
