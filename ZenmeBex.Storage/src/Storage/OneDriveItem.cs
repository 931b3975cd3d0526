/*
 * Plain holder for a OneDrive entry's ID, name and folder flag; Created keeps the offset's
 * DateTime part and stays at default when no time is given.
 */
using System;

namespace ZenmeBex.Storage
{
    public class OneDriveItem : IStorageItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsDirectory { get; set; }
        public DateTime Created { get; set; }

        public OneDriveItem(string id, string name, bool isDir, DateTimeOffset? created = null)
        {
            Id = id;
            Name = name;
            IsDirectory = isDir;

            if (created.HasValue)
            {
                Created = created.Value.DateTime;
            }
        }
    }
}
