// Stand-in for Microsoft.OneDrive.Sdk: the item model and its facets.
using System;

namespace Microsoft.OneDrive.Sdk
{
    /// <summary>
    /// This holds only a few of the item's properties; the library's Item also carries others such
    /// as ETag, CTag and WebUrl, which items here never have.
    /// </summary>
    public class Item
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public long? Size { get; set; }

        /// <summary>Set for a folder (and for a new folder passed to AddAsync).</summary>
        public Folder Folder { get; set; }

        /// <summary>Set for a file (and for a new empty file passed to AddAsync).</summary>
        public File File { get; set; }

        public DateTimeOffset? CreatedDateTime { get; set; }

        public DateTimeOffset? LastModifiedDateTime { get; set; }

        public IdentitySet CreatedBy { get; set; }

        public IdentitySet LastModifiedBy { get; set; }

        public ItemReference ParentReference { get; set; }
    }

    public class Folder
    {
        public int? ChildCount { get; set; }
    }

    public class File
    {
        public string MimeType { get; set; }
    }

    public class IdentitySet
    {
        public Identity User { get; set; }

        public Identity Application { get; set; }
    }

    public class Identity
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }
    }

    public class ItemReference
    {
        public string Id { get; set; }

        /// <summary>e.g. "/drive/root:/Scans".</summary>
        public string Path { get; set; }
    }

    public class Error
    {
        /// <summary>e.g. itemNotFound, nameAlreadyExists, authenticationFailure, invalidRequest.</summary>
        public string Code { get; set; }

        public string Message { get; set; }
    }

    public class OneDriveException : Exception
    {
        public OneDriveException(Error error)
            : base(error == null ? null : error.Code + ": " + error.Message)
        {
            Error = error;
        }

        public Error Error { get; private set; }

        public bool IsMatch(string errorCode)
        {
            return Error != null && string.Equals(Error.Code, errorCode, StringComparison.OrdinalIgnoreCase);
        }

        internal static OneDriveException Create(string code, string message)
        {
            return new OneDriveException(new Error { Code = code, Message = message });
        }
    }
}
