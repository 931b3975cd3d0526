// Stand-in for Google.Apis.Drive.v2: the "files" resource and its requests, done on the local folder.
using System;
using System.IO;
using Google.Apis.Download;
using Google.Apis.Upload;
using File = Google.Apis.Drive.v2.Data.File;

namespace Google.Apis.Drive.v2
{
    public class FilesResource
    {
        private readonly LocalDrive _drive;

        internal FilesResource(LocalDrive drive)
        {
            _drive = drive;
        }

        public virtual ListRequest List()
        {
            return new ListRequest(_drive);
        }

        public virtual GetRequest Get(string fileId)
        {
            return new GetRequest(_drive, fileId);
        }

        public virtual ExportRequest Export(string fileId, string mimeType)
        {
            return new ExportRequest(_drive, fileId, mimeType);
        }

        /// <summary>Creates a folder (folder MIME type) or an empty file from the metadata.</summary>
        public virtual InsertRequest Insert(File body)
        {
            return new InsertRequest(_drive, body);
        }

        /// <summary>Creates a file with the stream's content; Upload() sends it.</summary>
        public virtual InsertMediaUpload Insert(File body, Stream stream, string contentType)
        {
            return new InsertMediaUpload(_drive, body, stream, contentType);
        }

        /// <summary>
        /// Q takes the Drive v2 query language: 'id' in parents, title/mimeType with =, != or
        /// contains, trashed = true|false, joined with and/or/not and parentheses. Nothing is
        /// ever trashed here.
        /// </summary>
        public class ListRequest
        {
            private readonly LocalDrive _drive;

            internal ListRequest(LocalDrive drive)
            {
                _drive = drive;
            }

            public virtual string Q { get; set; }

            /// <summary>At most 1000; 100 when not set.</summary>
            public virtual int? MaxResults { get; set; }

            /// <summary>The NextPageToken of the previous page.</summary>
            public virtual string PageToken { get; set; }

            public virtual Data.FileList Execute()
            {
                return _drive.List(Q, MaxResults, PageToken);
            }
        }

        public class GetRequest
        {
            private readonly LocalDrive _drive;

            internal GetRequest(LocalDrive drive, string fileId)
            {
                _drive = drive;
                FileId = fileId;
            }

            public virtual string FileId { get; private set; }

            /// <summary>Throws GoogleApiException (404) for an unknown id.</summary>
            public virtual File Execute()
            {
                return _drive.Get(FileId);
            }

            /// <summary>Writes the content to the stream; a failure is reported in the progress, not thrown.</summary>
            public virtual IDownloadProgress Download(Stream stream)
            {
                return _drive.Download(FileId, stream);
            }
        }

        public class ExportRequest
        {
            private readonly LocalDrive _drive;

            internal ExportRequest(LocalDrive drive, string fileId, string mimeType)
            {
                _drive = drive;
                FileId = fileId;
                MimeType = mimeType;
            }

            public virtual string FileId { get; private set; }

            public virtual string MimeType { get; private set; }

            /// <summary>
            /// Only Google Docs files can be exported, and the local folder holds none, so the
            /// progress reports the service's 400 error for an existing file.
            /// </summary>
            public virtual IDownloadProgress Download(Stream stream)
            {
                return _drive.Export(FileId, MimeType);
            }
        }

        public class InsertRequest
        {
            private readonly LocalDrive _drive;

            internal InsertRequest(LocalDrive drive, File body)
            {
                _drive = drive;
                Body = body;
            }

            public File Body { get; set; }

            public virtual File Execute()
            {
                return _drive.Insert(Body, null);
            }
        }

        public class InsertMediaUpload
        {
            private readonly LocalDrive _drive;
            private readonly Stream _stream;

            internal InsertMediaUpload(LocalDrive drive, File body, Stream stream, string contentType)
            {
                _drive = drive;
                Body = body;
                _stream = stream;
                ContentType = contentType;
            }

            public File Body { get; set; }

            public string ContentType { get; private set; }

            /// <summary>
            /// Accepted, but the stand-in cannot convert to a Google Docs format: the file is
            /// kept as uploaded.
            /// </summary>
            public virtual bool? Convert { get; set; }

            /// <summary>The created file once Upload has completed, else null.</summary>
            public File ResponseBody { get; private set; }

            /// <summary>Stores the content; a failure is reported in the progress, not thrown.</summary>
            public IUploadProgress Upload()
            {
                try
                {
                    var content = new MemoryStream();
                    _stream.CopyTo(content);
                    var body = Body ?? new File();
                    if (string.IsNullOrEmpty(body.MimeType))
                        body.MimeType = ContentType;
                    ResponseBody = _drive.Insert(body, content.ToArray());
                    return new Progress(UploadStatus.Completed, content.Length, null);
                }
                catch (Exception e)
                {
                    return new Progress(UploadStatus.Failed, 0, e);
                }
            }

            private class Progress : IUploadProgress
            {
                internal Progress(UploadStatus status, long bytesSent, Exception exception)
                {
                    Status = status;
                    BytesSent = bytesSent;
                    Exception = exception;
                }

                public UploadStatus Status { get; private set; }

                public long BytesSent { get; private set; }

                public Exception Exception { get; private set; }
            }
        }
    }
}
