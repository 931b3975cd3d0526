/*
 * Turns SharePoint client folders, lists and files into storage items whose Id is the string form
 * of their unique Guid; the SharePoint properties read here must already be loaded by the client
 * context.
 */
using System;
using Microsoft.SharePoint.Client;
using File = Microsoft.SharePoint.Client.File;

namespace ZenmeBex.Storage
{
    internal class GuidItem : BaseStorageItem
    {
        public Guid Guid { get; set; }

        public GuidItem(Folder folder)
        {
            Guid = folder.UniqueId;
            Id = Guid.ToString();
            Name = folder.Name;
            IsDirectory = true;
        }

        public GuidItem(string uid, bool isDir)
        {
            Id = uid;
            // Guid.Parse throws FormatException for input that is not a Guid; Name stays null
            // here.
            Guid = Guid.Parse(uid);
            IsDirectory = isDir;
        }

        public GuidItem(List folder)
        {
            Guid = folder.RootFolder.UniqueId;
            Id = Guid.ToString();
            Name = folder.Title;
            IsDirectory = true;
        }

        public GuidItem(File file)
        {
            Guid = file.UniqueId;
            Id = Guid.ToString();
            Name = file.Name;
            Created = file.TimeLastModified;
        }
    }
}
