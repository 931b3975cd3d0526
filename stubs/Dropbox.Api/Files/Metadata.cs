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
        }

        public string Name { get; private set; }

        /// <summary>The path with the casing stored on disk, e.g. "/Scans/a.pdf".</summary>
        public string PathDisplay { get; private set; }

        public bool IsFile { get { return this is FileMetadata; } }

        public bool IsFolder { get { return this is FolderMetadata; } }

        public FileMetadata AsFile { get { return this as FileMetadata; } }
    }

    public class FileMetadata : Metadata
    {
        internal FileMetadata(string name, string pathDisplay, DateTime clientModified, ulong size)
            : base(name, pathDisplay)
        {
            ClientModified = clientModified;
            Size = size;
        }

        /// <summary>UTC; the last write time of the local file.</summary>
        public DateTime ClientModified { get; private set; }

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
        }

        /// <summary>The whole folder, in one page.</summary>
        public IList<Metadata> Entries { get; private set; }
    }

    /// <summary>What an upload does when the path is taken.</summary>
    public class WriteMode
    {
        private WriteMode()
        {
        }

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

        public override string ToString()
        {
            return Tag;
        }
    }
}
