// Stand-in for Microsoft.SharePoint.Client: the hook that lets a caller add headers (e.g. a bearer token) to each request.
using System;
using System.Net;

namespace Microsoft.SharePoint.Client
{
    public class WebRequestEventArgs : EventArgs
    {
        internal WebRequestEventArgs(WebRequestExecutor executor)
        {
            WebRequestExecutor = executor;
        }

        public WebRequestExecutor WebRequestExecutor { get; private set; }
    }

    /// <summary>Holds the headers of the request that ExecuteQuery would send.</summary>
    public class WebRequestExecutor
    {
        internal WebRequestExecutor(string requestUrl)
        {
            RequestUrl = requestUrl;
            RequestHeaders = new WebHeaderCollection();
            RequestMethod = "POST";
            RequestContentType = "text/xml";
        }

        public string RequestUrl { get; private set; }

        public WebHeaderCollection RequestHeaders { get; private set; }

        public string RequestMethod { get; set; }

        public string RequestContentType { get; set; }
    }
}
