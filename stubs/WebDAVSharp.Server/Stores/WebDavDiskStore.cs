// Stand-in for WebDAVSharp.Server: the store that keeps the files in a folder of the disk.
using System;
using System.IO;

namespace WebDAVSharp.Server.Stores.DiskStore
{
    public class WebDavDiskStore : IWebDavStore
    {
        private readonly string _rootPath;

        /// <summary>
        /// The folder is made if it is missing.
        /// </summary>
        public WebDavDiskStore(string rootPath)
        {
            _rootPath = Path.GetFullPath(rootPath).TrimEnd(Path.DirectorySeparatorChar);
            Directory.CreateDirectory(_rootPath);
        }

        public string MapPath(string requestPath)
        {
            var relative = Uri.UnescapeDataString(requestPath).Trim('/').Replace('/', Path.DirectorySeparatorChar);
            var path = Path.GetFullPath(Path.Combine(_rootPath, relative)).TrimEnd(Path.DirectorySeparatorChar);
            return path == _rootPath || path.StartsWith(_rootPath + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? path : null;
        }
    }
}
