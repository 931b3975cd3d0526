// Stand-in for Box.V2: the errors the API returns (status code and Box error code).
using System;
using System.Net;

namespace Box.V2.Exceptions
{
    public class BoxException : Exception
    {
        public BoxException(string message)
            : base(message)
        {
        }

        public BoxException(string message, HttpStatusCode statusCode, string errorCode)
            : base(message)
        {
            StatusCode = statusCode;
            ErrorCode = errorCode;
        }

        public HttpStatusCode StatusCode { get; private set; }

        /// <summary>Box's code, e.g. not_found, item_name_in_use, item_name_invalid.</summary>
        public string ErrorCode { get; private set; }
    }

    /// <summary>An item of that name is already in the folder (HTTP 409, item_name_in_use).</summary>
    public class BoxConflictException<T> : BoxException
    {
        public BoxConflictException(string message, T conflictingItem)
            : base(message, HttpStatusCode.Conflict, "item_name_in_use")
        {
            ConflictingItem = conflictingItem;
        }

        public T ConflictingItem { get; private set; }
    }

    public class BoxPreflightCheckConflictException<T> : BoxException
    {
        public BoxPreflightCheckConflictException(string message, T conflictingItem)
            : base(message, HttpStatusCode.Conflict, "item_name_in_use")
        {
            ConflictingItem = conflictingItem;
        }

        public T ConflictingItem { get; private set; }
    }

    /// <summary>The session can no longer be used and could not be refreshed.</summary>
    public class BoxSessionInvalidatedException : BoxException
    {
        public BoxSessionInvalidatedException(string message)
            : base(message, HttpStatusCode.Unauthorized, "unauthorized")
        {
        }
    }
}
