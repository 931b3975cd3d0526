using System.Collections.Generic;

namespace ZenmeBex.Storage
{
    /// <summary>
    /// An item listed or created by a storage. Id is read-only, while Name can be changed.
    /// </summary>
    public interface IStorageItem
    {
        string Id { get; }

        string Name { get; set; }

        bool IsDirectory { get; }

        System.DateTime Created { get; }
    }

    /// <summary>
    /// Common contract for storage back-ends. Items from Ls, ParseListItem, ParseParentItem and
    /// CreateFolder are what the other members take back as parent or item. The two Ls overloads
    /// both match a call that gives only parent, or no argument at all. Pass search by name, or
    /// pass showFiles, to select one. Both UploadFile overloads return a string, and metadata is
    /// only accepted by the second.
    /// </summary>
    public interface IStorage
    {
        /// <summary>
        /// Read-only. Reset is the only member that changes it.
        /// </summary>
        string ConnectionString { get; }

        /// <summary>
        /// Resets the specified connection string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        void Reset(string connectionString);

        /// <summary>
        /// Determines whether this storage can connect.
        /// </summary>
        /// <returns><c>true</c> if this instance can connect; otherwise, <c>false</c>.</returns>
        bool CanConnect();

        /// <summary>
        /// Preparations (client creation etc.).
        /// </summary>
        /// <returns><c>true</c> if everything is fine; otherwise, <c>false</c>.</returns>
        bool PrepareConnection();

        /// <summary>
        /// Disconnects from server.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Parses the parent item.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>IStorageItem.</returns>
        IStorageItem ParseParentItem(string input);

        /// <summary>
        /// Parses the list item.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="parent">The parent id.</param>
        /// <returns>IStorageItem.</returns>
        IStorageItem ParseListItem(string id, string parent);

        /// <summary>
        /// Lists the items
        /// </summary>
        /// <param name="parent">The parent if directory</param>
        /// <param name="search">The search parameter</param>
        /// <returns>The list of items.</returns>
        IList<IStorageItem> Ls(IStorageItem parent = null, string search = null);

        /// <summary>
        /// Lists the items
        /// </summary>
        /// <param name="parent">The parent if directory</param>
        /// <param name="showFiles">if set to <c>true</c> [show files].</param>
        /// <param name="search">The search parameter</param>
        /// <returns>The list of items.</returns>
        IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null);

        /// <summary>
        /// Downloads the item from storage.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>System.String.</returns>
        string DownloadItem(IStorageItem item);

        /// <summary>
        /// Gets the detail of the file.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>StorageItemDetail.</returns>
        StorageItemDetail Detail(IStorageItem item);

        /// <summary>
        /// Uploads the file to storage location
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="name">The name.</param>
        /// <returns>System.String.</returns>
        string UploadFile(string source, string name);

        /// <summary>
        /// Uploads the file to storage location
        /// </summary>
        /// <returns>System.String.</returns>
        string UploadFile(string source, string name, IDictionary<string,string> metadata);

        /// <summary>
        /// Creates the folder in the specified location
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <returns>IStorageItem.</returns>
        IStorageItem CreateFolder(IStorageItem parent, string name);
    }
}
