// Stand-in for Microsoft.SharePoint.Client: the error the service returns for a failed query.
using System;

namespace Microsoft.SharePoint.Client
{
    public class ServerException : Exception
    {
        public ServerException(string message)
            : base(message)
        {
        }
    }
}
