// Stand-in for Google.Apis.Drive.v2: the Drive v2 data types (file, file list, parent reference).
using System;
using System.Collections.Generic;
using Google.Apis.Requests;

namespace Google.Apis.Drive.v2.Data
{
    public class File : IDirectResponseSchema
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string MimeType { get; set; }

        /// <summary>For a file with content, the file: URI of its local copy; null for folders.</summary>
        public string DownloadUrl { get; set; }

        public DateTime? CreatedDate { get; set; }

        public DateTime? ModifiedDate { get; set; }

        /// <summary>Only Google Docs files have export links; the local folder holds none, so this is null.</summary>
        public IDictionary<string, string> ExportLinks { get; set; }

        /// <summary>The extension without the dot, e.g. "pdf"; empty when the title has none.</summary>
        public string FileExtension { get; set; }

        public long? FileSize { get; set; }

        public string OriginalFilename { get; set; }

        public string LastModifyingUserName { get; set; }

        public IList<ParentReference> Parents { get; set; }

        public string Kind { get; set; }

        public string ETag { get; set; }
    }

    public class FileList : IDirectResponseSchema
    {
        public IList<File> Items { get; set; }

        /// <summary>Every match comes in the first page, so this is null.</summary>
        public string NextPageToken { get; set; }

        public string Kind { get; set; }

        public string ETag { get; set; }
    }

    public class ParentReference : IDirectResponseSchema
    {
        public string Id { get; set; }

        public bool? IsRoot { get; set; }

        public string Kind { get; set; }

        public string ETag { get; set; }
    }
}
