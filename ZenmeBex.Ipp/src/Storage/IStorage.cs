using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Ipp.Storage
{
    /// <summary>
    /// Common contract for the browsable sources. Callers call PrepareConnection before the other
    /// members and Disconnect when done.
    /// </summary>
    public interface IStorage
    {
        /// <summary>
        /// Called when storage is going to be used.
        /// </summary>
        bool PrepareConnection();

        /// <summary>
        /// Return if storage can be used 
        /// </summary>
        bool CanConnect();

        /// <summary>
        /// Generate listing from storage.
        /// </summary>
        /// <param name="parent">Parent folder</param>
        /// <param name="search">Search pattern</param>
        IList<IStorageItem> Ls(IStorageItem parent = null, string search = null);
        
        /// <summary>
        /// Download spooled content of given storage item.
        /// </summary>
        string DownloadItem(IStorageItem item);

        /// <summary>
        /// Get detail of given storage item.
        /// </summary>
        StorageItemDetail Detail(IStorageItem item);

        /// <summary>
        /// Free resources.
        /// </summary>
        void Disconnect();
    }
}
