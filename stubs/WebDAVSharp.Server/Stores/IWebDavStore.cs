// Stand-in for WebDAVSharp.Server: where the server keeps its files.
namespace WebDAVSharp.Server.Stores
{
    public interface IWebDavStore
    {
        /// <summary>
        /// The local path of a request's path; null for a path outside the store.
        /// </summary>
        string MapPath(string requestPath);
    }
}
