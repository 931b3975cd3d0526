// Stand-in for Dropbox.Api: the exceptions the routes throw.
using System;

namespace Dropbox.Api
{
    public class DropboxException : Exception
    {
        public DropboxException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The access token was refused ("invalid_access_token").</summary>
    public class AuthException : DropboxException
    {
        public AuthException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The request itself was malformed (for example a path that does not start with '/').</summary>
    public class BadInputException : DropboxException
    {
        public BadInputException(string message)
            : base(message)
        {
        }
    }

    /// <summary>A route's own error, e.g. path/not_found/ or path/conflict/folder/.</summary>
    public class ApiException<TError> : DropboxException
    {
        public ApiException(TError errorResponse, string message)
            : base(message)
        {
            ErrorResponse = errorResponse;
        }

        public TError ErrorResponse { get; private set; }
    }
}
