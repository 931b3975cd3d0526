using System;

namespace ZenmeBex.Ipp.Storage
{
    /// <summary>
    /// Represents a directory or file on a remote storage
    /// </summary>
    public interface IStorageItem
    {
        /// <summary>
        /// The service provider specific ID
        /// This ID is required to e.g. upload files to a specific directory
        /// </summary>
        string Id { get; }
        /// <summary>
        /// The name of the item
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Indicates whether this is a directory or a file
        /// </summary>
        bool IsDirectory { get; }
        /// <summary>
        /// Creation date of the file or directory
        /// </summary>
        DateTime Created { get; }
    }
}
