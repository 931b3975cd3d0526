// Stand-in for Box.V2: the item models and request bodies the managers take and return.
using System;
using System.Collections.Generic;

namespace Box.V2.Models
{
    /// <summary>
    /// Only file and folder are declared, while the Box.V2 BoxType also names other kinds, such as
    /// web_link.
    /// </summary>
    public enum BoxType
    {
        file,
        folder
    }

    public class BoxEntity
    {
        public string Id { get; set; }

        /// <summary>"file" or "folder".</summary>
        public string Type { get; set; }
    }

    public class BoxItem : BoxEntity
    {
        public string Name { get; set; }

        public DateTime? CreatedAt { get; set; }

        public DateTime? ModifiedAt { get; set; }

        public long? Size { get; set; }

        public BoxFolder Parent { get; set; }
    }

    public class BoxFile : BoxItem
    {
        public string Extension { get; set; }
    }

    /// <summary>
    /// Declares no members of its own, unlike the Box.V2 BoxFolder, which adds some, such as
    /// ItemCollection.
    /// </summary>
    public class BoxFolder : BoxItem
    {
    }

    public class BoxCollection<T> where T : class
    {
        public List<T> Entries { get; set; }

        public int TotalCount { get; set; }

        public int Offset { get; set; }

        public int Limit { get; set; }
    }

    /// <summary>A reference to an existing item, e.g. the parent folder ("0" is the root).</summary>
    public class BoxRequestEntity
    {
        public string Id { get; set; }

        public BoxType? Type { get; set; }
    }

    public class BoxItemRequest
    {
        public string Name { get; set; }

        public BoxRequestEntity Parent { get; set; }
    }

    public class BoxFolderRequest : BoxItemRequest
    {
    }

    public class BoxFileRequest : BoxItemRequest
    {
    }

    public class BoxPreflightCheckRequest
    {
        public string Name { get; set; }

        public BoxRequestEntity Parent { get; set; }

        public long? Size { get; set; }
    }

    public class BoxPreflightCheck
    {
        public bool Success { get; set; }

        public Uri UploadUrl { get; set; }
    }
}
