// Stand-in for Box.V2: the folder and file managers, done on the local folder instead of over HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Box.V2.Models;

namespace Box.V2.Managers
{
    /// <summary>Folder "0" is the root. Errors come through the returned task as BoxException.</summary>
    public class BoxFoldersManager
    {
        private readonly LocalStore _store;

        internal BoxFoldersManager(LocalStore store)
        {
            _store = store;
        }

        /// <summary>Folders first, then files, each by name; limit is 1 to 1000.</summary>
        public Task<BoxCollection<BoxItem>> GetFolderItemsAsync(string id, int limit, int offset = 0,
            IEnumerable<string> fields = null, bool autoPaginate = false)
        {
            return Task.Run(() => _store.GetFolderItems(id, limit, offset, autoPaginate));
        }

        public Task<BoxFolder> GetInformationAsync(string id, IEnumerable<string> fields = null)
        {
            return Task.Run(() => _store.GetFolder(id));
        }

        /// <summary>A name already used in the parent (ignoring case) is a BoxConflictException.</summary>
        public Task<BoxFolder> CreateAsync(BoxFolderRequest folderRequest, IEnumerable<string> fields = null)
        {
            if (folderRequest == null)
                throw new ArgumentNullException("folderRequest");
            return Task.Run(() => _store.CreateFolder(folderRequest.Parent == null ? null : folderRequest.Parent.Id, folderRequest.Name));
        }
    }

    public class BoxFilesManager
    {
        private readonly LocalStore _store;

        internal BoxFilesManager(LocalStore store)
        {
            _store = store;
        }

        public Task<BoxFile> GetInformationAsync(string id, IEnumerable<string> fields = null)
        {
            return Task.Run(() => _store.GetFile(id));
        }

        /// <summary>The whole content, read when the task completes.</summary>
        public Task<Stream> DownloadStreamAsync(string id, string versionId = null, TimeSpan? timeout = null)
        {
            return Task.Run(() => _store.Download(id));
        }

        /// <summary>Fails with BoxPreflightCheckConflictException when the name is taken in the parent.</summary>
        public Task<BoxPreflightCheck> PreflightCheck(BoxPreflightCheckRequest preflightCheckRequest)
        {
            if (preflightCheckRequest == null)
                throw new ArgumentNullException("preflightCheckRequest");
            return Task.Run(() => _store.PreflightCheck(preflightCheckRequest.Parent == null ? null : preflightCheckRequest.Parent.Id,
                preflightCheckRequest.Name));
        }

        /// <summary>Creates a new file; a name already used in the parent is a BoxConflictException.</summary>
        public Task<BoxFile> UploadAsync(BoxFileRequest fileRequest, Stream stream, IEnumerable<string> fields = null,
            TimeSpan? timeout = null, byte[] contentMD5 = null, bool setStreamPositionToZero = true, Uri uploadUri = null)
        {
            if (fileRequest == null)
                throw new ArgumentNullException("fileRequest");
            if (stream == null)
                throw new ArgumentNullException("stream");

            if (setStreamPositionToZero && stream.CanSeek)
                stream.Position = 0;
            var content = new MemoryStream();
            stream.CopyTo(content);
            return Task.Run(() => _store.Upload(fileRequest.Parent == null ? null : fileRequest.Parent.Id, fileRequest.Name, content.ToArray()));
        }
    }
}
