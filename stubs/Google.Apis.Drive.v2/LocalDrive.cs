// Stand-in for Google.Apis.Drive.v2: the local folder that plays "My Drive", with ids derived from paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Download;
using Google.Apis.Drive.v2.Data;
using File = Google.Apis.Drive.v2.Data.File;

namespace Google.Apis.Drive.v2
{
    /// <summary>
    /// The root folder has the id "root". Every other item's id is "1" followed by 27 characters
    /// derived from its path, so it stays the same between runs (a moved or renamed item gets a
    /// new one); an id is found again by walking the folder. Titles are file names, so a title
    /// used twice in a folder becomes "name (1).ext" rather than a second item of the same title.
    /// </summary>
    internal class LocalDrive
    {
        internal const string RootSetting = "GOOGLEDRIVE_STUB_DIR";
        internal const string FolderMimeType = "application/vnd.google-apps.folder";
        private const string RootId = "root";
        private const int DefaultMaxResults = 100;

        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".pdf", "application/pdf" },
            { ".doc", "application/msword" },
            { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
            { ".xls", "application/vnd.ms-excel" },
            { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
            { ".ppt", "application/vnd.ms-powerpoint" },
            { ".pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation" },
            { ".jpg", "image/jpeg" },
            { ".jpeg", "image/jpeg" },
            { ".png", "image/png" },
            { ".gif", "image/gif" },
            { ".bmp", "image/bmp" },
            { ".tif", "image/tiff" },
            { ".tiff", "image/tiff" },
            { ".txt", "text/plain" },
            { ".csv", "text/csv" },
            { ".xml", "text/xml" },
            { ".json", "application/json" },
            { ".html", "text/html" },
            { ".zip", "application/zip" }
        };

        private readonly DriveService _service;

        internal LocalDrive(DriveService service)
        {
            _service = service;
        }

        /// <summary>GOOGLEDRIVE_STUB_DIR, or GoogleDriveStub in the temp folder; created when missing.</summary>
        internal static string Root
        {
            get
            {
                var root = Environment.GetEnvironmentVariable(RootSetting);
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Path.GetTempPath(), "GoogleDriveStub");
                Directory.CreateDirectory(root);
                return Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar);
            }
        }

        internal FileList List(string q, int? maxResults, string pageToken = null)
        {
            CheckCredential();
            var query = DriveQuery.Parse(q);

            var root = Root;
            IEnumerable<string> candidates;
            var parentId = query.RequiredParent();
            if (parentId != null)
            {
                var parent = Find(parentId);
                candidates = parent != null && Directory.Exists(parent)
                    ? Directory.EnumerateFileSystemEntries(parent)
                    : Enumerable.Empty<string>();
            }
            else
            {
                candidates = Directory.EnumerateFileSystemEntries(root, "*", SearchOption.AllDirectories);
            }

            var matches = candidates
                .Select(p => ToFile(root, p))
                .Where(f => query.Matches(f))
                .OrderBy(f => f.MimeType == FolderMimeType ? 0 : 1)
                .ThenBy(f => f.Title, StringComparer.OrdinalIgnoreCase)
                .ToList();

            // Page tokens here are offsets into the sorted matches, whereas Drive's tokens are
            // opaque. For example, 250 matches with MaxResults 100 give NextPageToken "100", then
            // "200", then null. An item added or removed between pages shifts the offsets, so an
            // item can be skipped or repeated.
            int offset;
            if (!int.TryParse(pageToken ?? "0", out offset) || offset < 0)
                throw Error(HttpStatusCode.BadRequest, "Invalid page token: " + pageToken);
            var size = Math.Max(1, Math.Min(maxResults ?? DefaultMaxResults, 1000));
            var page = matches.Skip(offset).Take(size).ToList();

            return new FileList
            {
                Kind = "drive#fileList",
                Items = page,
                NextPageToken = offset + size < matches.Count ? (offset + size).ToString() : null
            };
        }

        internal File Get(string id)
        {
            CheckCredential();
            return ToFile(Root, FindExisting(id));
        }

        internal IDownloadProgress Download(string id, Stream stream)
        {
            try
            {
                CheckCredential();
                var path = FindExisting(id);
                if (Directory.Exists(path))
                    throw Error(HttpStatusCode.Forbidden, "Only files with binary content can be downloaded. Use Export with Docs Editors files.");

                var content = System.IO.File.ReadAllBytes(path);
                stream.Write(content, 0, content.Length);
                return new DownloadProgress(DownloadStatus.Completed, content.Length, null);
            }
            catch (Exception e)
            {
                return new DownloadProgress(DownloadStatus.Failed, 0, e);
            }
        }

        internal IDownloadProgress Export(string id, string mimeType)
        {
            try
            {
                CheckCredential();
                FindExisting(id);
                throw Error(HttpStatusCode.BadRequest, "Export only supports Docs Editors files.");
            }
            catch (Exception e)
            {
                return new DownloadProgress(DownloadStatus.Failed, 0, e);
            }
        }

        /// <summary>content null makes a folder for the folder MIME type, else an empty file.</summary>
        internal File Insert(File body, byte[] content)
        {
            CheckCredential();
            if (body == null)
                body = new File();

            // Only the first parent is read, and each local item has exactly one parent: the
            // folder that holds it. Drive v2 lets an item have several parents.
            var parentId = body.Parents != null && body.Parents.Count > 0 && body.Parents[0] != null ? body.Parents[0].Id : RootId;
            var parent = FindExisting(parentId);
            if (!Directory.Exists(parent))
                throw Error(HttpStatusCode.BadRequest, string.Format("The parent {0} is not a folder.", parentId));

            var title = string.IsNullOrEmpty(body.Title) ? "Untitled" : body.Title;
            // Drive accepts a title that contains '/', because its titles are not paths. Here the
            // title becomes a file name, so such a title fails with 400.
            if (title == "." || title == ".." || title.IndexOf('/') >= 0 || title.IndexOf('\0') >= 0)
                throw Error(HttpStatusCode.BadRequest, string.Format("The local Drive stand-in cannot store the title '{0}'.", title));

            var path = FreePath(parent, title);
            // The body's MimeType only decides between a folder and a file and is not stored. A
            // file's type is read back from its extension by MimeTypeOf, so a file titled "notes"
            // and inserted as text/plain comes back as application/octet-stream, whereas Drive
            // keeps the type it was given.
            if (content == null && body.MimeType == FolderMimeType)
                Directory.CreateDirectory(path);
            else
                System.IO.File.WriteAllBytes(path, content ?? new byte[0]);

            return ToFile(Root, path);
        }

        private void CheckCredential()
        {
            var credential = _service.HttpClientInitializer as UserCredential;
            if (credential != null)
            {
                var token = credential.Token;
                if (token == null || (string.IsNullOrEmpty(token.AccessToken) && string.IsNullOrEmpty(token.RefreshToken)))
                {
                    throw new TokenResponseException(new TokenErrorResponse
                    {
                        Error = "invalid_grant",
                        ErrorDescription = "The credential has neither an access token nor a refresh token."
                    }, HttpStatusCode.BadRequest);
                }
            }
            else if (_service.HttpClientInitializer == null && string.IsNullOrEmpty(_service.ApiKey))
            {
                throw Error(HttpStatusCode.Unauthorized, "Login Required.");
            }
        }

        private static string FreePath(string folder, string name)
        {
            var path = Path.Combine(folder, name);
            var stem = Path.GetFileNameWithoutExtension(name);
            var extension = Path.GetExtension(name);
            for (var i = 1; System.IO.File.Exists(path) || Directory.Exists(path); i++)
                path = Path.Combine(folder, string.Format("{0} ({1}){2}", stem, i, extension));
            return path;
        }

        private string FindExisting(string id)
        {
            var path = string.IsNullOrEmpty(id) ? null : Find(id);
            if (path == null)
                throw Error(HttpStatusCode.NotFound, "File not found: " + id);
            return path;
        }

        private static string Find(string id)
        {
            var root = Root;
            if (id == RootId)
                return root;
            return Directory.EnumerateFileSystemEntries(root, "*", SearchOption.AllDirectories)
                .FirstOrDefault(p => IdOf(root, p) == id);
        }

        internal static string IdOf(string root, string path)
        {
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            if (full == root)
                return RootId;

            var relative = full.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
            using (var sha = SHA1.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(relative));
                return "1" + Convert.ToBase64String(hash).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }

        private static File ToFile(string root, string path)
        {
            var full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            var isFolder = Directory.Exists(full);
            var parent = Path.GetDirectoryName(full);
            // LastModifyingUserName is the account that runs this process, not the Drive user's
            // display name.
            var file = new File
            {
                Kind = "drive#file",
                Id = IdOf(root, full),
                Title = full == root ? "My Drive" : Path.GetFileName(full),
                MimeType = isFolder ? FolderMimeType : MimeTypeOf(full),
                LastModifyingUserName = Environment.UserName,
                Parents = full == root
                    ? new List<ParentReference>()
                    : new List<ParentReference> { new ParentReference { Kind = "drive#parentReference", Id = IdOf(root, parent), IsRoot = parent == root } }
            };

            if (isFolder)
            {
                file.CreatedDate = Directory.GetCreationTime(full);
                file.ModifiedDate = Directory.GetLastWriteTime(full);
            }
            else
            {
                var info = new FileInfo(full);
                file.CreatedDate = info.CreationTime;
                file.ModifiedDate = info.LastWriteTime;
                file.FileSize = info.Length;
                file.FileExtension = info.Extension.TrimStart('.');
                file.OriginalFilename = info.Name;
                // DownloadUrl is a file: URI of the local path, where Drive gives an https link.
                file.DownloadUrl = new Uri(full).AbsoluteUri;
            }
            file.ETag = (file.ModifiedDate ?? DateTime.MinValue).Ticks.ToString("x");
            return file;
        }

        private static string MimeTypeOf(string path)
        {
            string type;
            return MimeTypes.TryGetValue(Path.GetExtension(path), out type) ? type : "application/octet-stream";
        }

        internal static GoogleApiException Error(HttpStatusCode status, string message)
        {
            return new GoogleApiException("drive", message) { HttpStatusCode = status };
        }

        private class DownloadProgress : IDownloadProgress
        {
            internal DownloadProgress(DownloadStatus status, long bytes, Exception exception)
            {
                Status = status;
                BytesDownloaded = bytes;
                Exception = exception;
            }

            public DownloadStatus Status { get; private set; }

            public long BytesDownloaded { get; private set; }

            public Exception Exception { get; private set; }
        }
    }
}
