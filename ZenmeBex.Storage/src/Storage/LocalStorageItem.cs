/*
 * Wraps a FileSystemInfo: Id and Name are both the entry's name, assigning Name is ignored,
 * Created is the last write time, and the folder flag comes from the Directory attribute.
 */
using System;
using System.IO;

namespace ZenmeBex.Storage
{
    public class LocalStorageItem : IStorageItem
    {
        public string Id { get { return Info.Name; } }
        public string Name { get { return Info.Name; } set{} }
        public bool IsDirectory { get { return (Info.Attributes & FileAttributes.Directory) == FileAttributes.Directory; } }
        public DateTime Created { get { return Info.LastWriteTime; } }
        
        public FileSystemInfo Info { get; set; }

        public LocalStorageItem(FileSystemInfo info)
        {
            this.Info = info;
        }
    }
}
