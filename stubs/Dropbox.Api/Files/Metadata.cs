// Stand-in for Dropbox.Api: metadata of the entries of the local Dropbox folder.
using System;
using System.Collections.Generic;

namespace Dropbox.Api.Files
{
    public class Metadata
    {
        internal Metadata(string name, string pathDisplay)
        {
            Name = name;
            PathDisplay = pathDisplay;
            PathLower = pathDisplay == null ? null : pathDisplay.ToLowerInvariant();
        }

        public string Name { get; private set; }

        /// <summary>The path with the casing stored on disk, e.g. "/Scans/a.pdf".</summary>
        public string PathDisplay { get; private set; }

        public string PathLower { get; private set; }

        public bool IsFile { get { return this is FileMetadata; } }

        public bool IsFolder { get { return this is FolderMetadata; } }

        public bool IsDeleted { get { return false; } }

        public FileMetadata AsFile { get { return this as FileMetadata; } }

        public FolderMetadata AsFolder { get { return this as FolderMetadata; } }
    }

    public class FileMetadata : Metadata
    {
        internal FileMetadata(string name, string pathDisplay, string id, DateTime clientModified, DateTime serverModified, string rev, ulong size)
            : base(name, pathDisplay)
        {
            Id = id;
            ClientModified = clientModified;
            ServerModified = serverModified;
            Rev = rev;
            Size = size;
        }

        public string Id { get; private set; }

        /// <summary>UTC; the last write time of the local file.</summary>
        public DateTime ClientModified { get; private set; }

        public DateTime ServerModified { get; private set; }

        public string Rev { get; private set; }

        public ulong Size { get; private set; }
    }

    public class FolderMetadata : Metadata
    {
        internal FolderMetadata(string name, string pathDisplay, string id)
            : base(name, pathDisplay)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }

    public class ListFolderResult
    {
        internal ListFolderResult(IList<Metadata> entries)
        {
            Entries = entries;
            Cursor = string.Empty;
            HasMore = false;
        }

        public IList<Metadata> Entries { get; private set; }

        /// <summary>The whole folder comes in one page, so there is never more.</summary>
        public string Cursor { get; private set; }

        public bool HasMore { get; private set; }
    }

    /// <summary>What an upload does when the path is taken.</summary>
    public class WriteMode
    {
        private WriteMode()
        {
        }

        public bool IsAdd { get { return this is Add; } }

        public bool IsOverwrite { get { return this is Overwrite; } }

        /// <summary>Never overwrite; a taken path is a conflict (or renamed with autorename).</summary>
        public sealed class Add : WriteMode
        {
            public static readonly Add Instance = new Add();

            private Add()
            {
            }
        }

        /// <summary>Replace a file at the path.</summary>
        public sealed class Overwrite : WriteMode
        {
            public static readonly Overwrite Instance = new Overwrite();

            private Overwrite()
            {
            }
        }
    }

    /// <summary>Why a path could not be read: not_found, not_file, not_folder or malformed_path.</summary>
    public class LookupError
    {
        internal LookupError(string tag)
        {
            Tag = tag;
        }

        public string Tag { get; private set; }

        public bool IsNotFound { get { return Tag == "not_found"; } }

        public bool IsNotFile { get { return Tag == "not_file"; } }

        public bool IsNotFolder { get { return Tag == "not_folder"; } }

        public bool IsMalformedPath { get { return Tag == "malformed_path"; } }

        public override string ToString()
        {
            return Tag;
        }
    }

    /// <summary>Why a path could not be written: conflict/file, conflict/folder or malformed_path.</summary>
    public class WriteError
    {
        internal WriteError(string tag)
        {
            Tag = tag;
        }

        public string Tag { get; private set; }

        public bool IsConflict { get { return Tag.StartsWith("conflict", StringComparison.Ordinal); } }

        public bool IsMalformedPath { get { return Tag == "malformed_path"; } }

        public override string ToString()
        {
            return Tag;
        }
    }
}
