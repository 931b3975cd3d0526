/*
 * Holds a Drive file's ID, title, folder flag, download URL, MIME type and time; a null title
 * becomes "unknown", and only Name, MimeType and Created change after construction.
 */
using System;

namespace ZenmeBex.Storage
{
    public class GoogleDriveStorageItem : IStorageItem
    {
        public string Id { get; private set; }
        public string Name { get; set; }
        public bool IsDirectory { get; private set; }
        public string Url { get; private set; }
        public string MimeType { get; set; }
        public DateTime Created { get; set; }

        public GoogleDriveStorageItem(string id, string name, bool isDir, string url, string mimeType)
        {
            Id = id;
            Name = name ?? "unknown";
            IsDirectory = isDir;
            Url = url;
            MimeType = mimeType;
        }
    }
}
