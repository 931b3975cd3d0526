// Stand-in for WebDAVSharp.Server: the handler of one HTTP method.
using System.Net;
using WebDAVSharp.Server.Stores;

namespace WebDAVSharp.Server.MethodHandlers
{
    public interface IWebDavMethodHandler
    {
        string Name { get; }

        /// <summary>
        /// Answers the request from the store and returns the status it answered with.
        /// </summary>
        int ProcessRequest(WebDavServer server, HttpListenerContext context, IWebDavStore store);
    }
}
