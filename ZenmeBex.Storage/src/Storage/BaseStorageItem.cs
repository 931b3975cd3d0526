/*
 * Plain data item returned by storages; each storage decides what Id holds, such as a name or a
 * Guid.
 */
using System;
using ZenmeBex.Contracts;

namespace ZenmeBex.Storage
{
    public class BaseStorageItem : IStorageItem
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public bool IsDirectory { get; set; }

        public DateTime Created { get; set; }
    }
}
