/*
 * Carries a Box item's id, name, path, directory flag and time between BoxStorage and callers
 * through IStorageItem; the constructor's first argument becomes Id and its second becomes Path.
 */
using System;
using ZenmeBex.Contracts.Entities;
using Box.V2.Models;

namespace ZenmeBex.Storage
{
    public class DropBoxItem : IStorageItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }

        public bool IsDirectory { get; set; }
        public DateTime Created { get; set; }

        public DropBoxItem(string name, string path)
        {
            Id = name;
            Path = path;
        }
    }
}
