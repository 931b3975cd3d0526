// Stand-in for Dropbox.Api: the file routes, done on the local folder instead of over HTTP.
using System;
using System.IO;
using System.Threading.Tasks;
using Dropbox.Api.Stone;

namespace Dropbox.Api.Files
{
    /// <summary>
    /// Paths are Dropbox paths: "" is the root, others start with '/'. Matching is
    /// case-insensitive, as on Dropbox. Errors come through the returned task.
    /// </summary>
    public class FilesUserRoutes
    {
        private readonly LocalStore _store;

        internal FilesUserRoutes(LocalStore store)
        {
            _store = store;
        }

        public Task<ListFolderResult> ListFolderAsync(string path, bool recursive = false, bool includeMediaInfo = false,
            bool includeDeleted = false, bool includeHasExplicitSharedMembers = false)
        {
            return Task.Run(() => _store.ListFolder(path, recursive));
        }

        public Task<Metadata> GetMetadataAsync(string path, bool includeMediaInfo = false, bool includeDeleted = false,
            bool includeHasExplicitSharedMembers = false)
        {
            return Task.Run(() => _store.GetMetadata(path));
        }

        /// <summary>The content is read when the task completes.</summary>
        public Task<IDownloadResponse<FileMetadata>> DownloadAsync(string path, string rev = null)
        {
            return Task.Run(() => _store.Download(path));
        }

        /// <summary>
        /// Writes the body to the path, creating missing parent folders. mode null means Add.
        /// With Add a taken path is a conflict, or with autorename becomes "name (1).ext".
        /// </summary>
        public Task<FileMetadata> UploadAsync(string path, WriteMode mode = null, bool autorename = false,
            DateTime? clientModified = null, bool mute = false, Stream body = null)
        {
            if (body == null)
                throw new ArgumentNullException("body");

            // The body is read now, as the SDK sends it with the request.
            var content = new MemoryStream();
            body.CopyTo(content);
            return Task.Run(() => _store.Upload(path, mode ?? WriteMode.Add.Instance, autorename, clientModified, content.ToArray()));
        }

        /// <summary>Creates the folder and any missing parents; a taken path is a conflict.</summary>
        public Task<FolderMetadata> CreateFolderAsync(string path, bool autorename = false)
        {
            return Task.Run(() => _store.CreateFolder(path, autorename));
        }
    }
}
