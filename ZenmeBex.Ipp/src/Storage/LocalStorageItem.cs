/*
 * Wraps a FileInfo or DirectoryInfo as an IStorageItem and derives every property from Info on
 * each read. Id and Name are both the bare file name, so items in different folders can share an
 * Id, and setting Name has no effect. IsDirectory tests the Directory attribute, and Created is
 * the last write time.
 */
using System;
using System.IO;

namespace ZenmeBex.Ipp.Storage
{
    public class LocalStorageItem : IStorageItem
    {
        public string Id {
            get {
                return Info.Name;
            }
        }
        
        public string Name {
            get { return Info.Name; }
            set {  }
        }
        
        public bool IsDirectory {
            get { return (Info.Attributes & FileAttributes.Directory) == FileAttributes.Directory; }
        }
        
        public DateTime Created
        {
            get { return Info.LastWriteTime; }
        }

        /// <summary>
        /// Settable so LocalStorage.Detail can point the item at a DFS target.
        /// </summary>
        public FileSystemInfo Info { get; set; }

        public LocalStorageItem(FileSystemInfo info)
        {
            Info = info;
        }
    }
}
