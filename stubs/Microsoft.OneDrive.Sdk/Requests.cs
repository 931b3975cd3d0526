// Stand-in for Microsoft.OneDrive.Sdk: the request builders and requests of a drive.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.OneDrive.Sdk
{
    public class DriveRequestBuilder
    {
        private readonly LocalDrive _drive;

        internal DriveRequestBuilder(LocalDrive drive)
        {
            _drive = drive;
            Items = new ItemsCollectionRequestBuilder(drive);
        }

        public ItemRequestBuilder Root
        {
            get { return new ItemRequestBuilder(_drive, "root", string.Empty); }
        }

        public ItemsCollectionRequestBuilder Items { get; private set; }
    }

    public class ItemsCollectionRequestBuilder
    {
        private readonly LocalDrive _drive;

        internal ItemsCollectionRequestBuilder(LocalDrive drive)
        {
            _drive = drive;
        }

        /// <summary>The item with that id ("root" is the drive's root).</summary>
        public ItemRequestBuilder this[string id]
        {
            get { return new ItemRequestBuilder(_drive, id, string.Empty); }
        }
    }

    /// <summary>An item addressed by an id plus an optional path below it.</summary>
    public class ItemRequestBuilder
    {
        private readonly LocalDrive _drive;
        private readonly string _id;
        private readonly string _path;

        internal ItemRequestBuilder(LocalDrive drive, string id, string path)
        {
            _drive = drive;
            _id = id;
            _path = path;
        }

        public ItemRequest Request()
        {
            return new ItemRequest(_drive, _id, _path);
        }

        /// <summary>The item at the path below this one; "/" or "" is this item. Names match ignoring case.</summary>
        public ItemRequestBuilder ItemWithPath(string path)
        {
            return new ItemRequestBuilder(_drive, _id, (_path + "/" + (path ?? string.Empty)).Trim('/'));
        }

        public ChildrenCollectionRequestBuilder Children
        {
            get { return new ChildrenCollectionRequestBuilder(_drive, _id, _path); }
        }

        public ItemContentRequestBuilder Content
        {
            get { return new ItemContentRequestBuilder(_drive, _id, _path); }
        }
    }

    public class ItemRequest
    {
        private readonly LocalDrive _drive;
        private readonly string _id;
        private readonly string _path;

        internal ItemRequest(LocalDrive drive, string id, string path)
        {
            _drive = drive;
            _id = id;
            _path = path;
        }

        /// <summary>Fails with itemNotFound when there is no such item.</summary>
        public Task<Item> GetAsync()
        {
            return Task.Run(() => _drive.Get(_id, _path));
        }
    }

    public class ChildrenCollectionRequestBuilder
    {
        private readonly LocalDrive _drive;
        private readonly string _id;
        private readonly string _path;

        internal ChildrenCollectionRequestBuilder(LocalDrive drive, string id, string path)
        {
            _drive = drive;
            _id = id;
            _path = path;
        }

        public ChildrenCollectionRequest Request()
        {
            return new ChildrenCollectionRequest(_drive, _id, _path);
        }
    }

    public class ChildrenCollectionRequest
    {
        private readonly LocalDrive _drive;
        private readonly string _id;
        private readonly string _path;

        internal ChildrenCollectionRequest(LocalDrive drive, string id, string path)
        {
            _drive = drive;
            _id = id;
            _path = path;
        }

        /// <summary>All children in one page, folders first, each by name.</summary>
        public Task<IChildrenCollectionPage> GetAsync()
        {
            return Task.Run(() => (IChildrenCollectionPage)new ChildrenCollectionPage(_drive.Children(_id, _path)));
        }

        /// <summary>
        /// Creates a child folder (Folder set) or empty file (File set). A name already used in
        /// the folder (ignoring case) fails with nameAlreadyExists.
        /// </summary>
        public Task<Item> AddAsync(Item item)
        {
            return Task.Run(() => _drive.Add(_id, _path, item));
        }
    }

    public interface IChildrenCollectionPage : IList<Item>
    {
        /// <summary>Always null: every child comes in the first page.</summary>
        ChildrenCollectionRequest NextPageRequest { get; }
    }

    internal class ChildrenCollectionPage : List<Item>, IChildrenCollectionPage
    {
        internal ChildrenCollectionPage(IEnumerable<Item> items)
            : base(items)
        {
        }

        public ChildrenCollectionRequest NextPageRequest
        {
            get { return null; }
        }
    }

    public class ItemContentRequestBuilder
    {
        private readonly LocalDrive _drive;
        private readonly string _id;
        private readonly string _path;

        internal ItemContentRequestBuilder(LocalDrive drive, string id, string path)
        {
            _drive = drive;
            _id = id;
            _path = path;
        }

        public ItemContentRequest Request()
        {
            return new ItemContentRequest(_drive, _id, _path);
        }
    }

    public class ItemContentRequest
    {
        private readonly LocalDrive _drive;
        private readonly string _id;
        private readonly string _path;

        internal ItemContentRequest(LocalDrive drive, string id, string path)
        {
            _drive = drive;
            _id = id;
            _path = path;
        }

        /// <summary>The file's content.</summary>
        public Task<Stream> GetAsync()
        {
            return Task.Run(() => _drive.Download(_id, _path));
        }

        /// <summary>
        /// Writes the content, replacing an existing file; addressed by path, the file and any
        /// missing folders above it are created.
        /// </summary>
        public Task<T> PutAsync<T>(Stream content) where T : Item
        {
            var buffer = new MemoryStream();
            content.CopyTo(buffer);
            return Task.Run(() => (T)_drive.Upload(_id, _path, buffer.ToArray()));
        }
    }
}
