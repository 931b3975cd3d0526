/*
 * Chooses the storage backend for a destination by its type and passes on the destination's
 * connection string and the user. Box is the only type built from the url and the whole
 * destination; only the spooler and shared-queue types use jobRepo and sharedSpooler. OneDrive
 * personal and business share one class, differing only by the business flag. Any unlisted type
 * yields an EmptyStorage.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using System;

namespace ZenmeBex.Storage
{
    public static class StorageFactory
    {
        public static IStorage CreateStorage(Destination storage, User user, bool sharedSpooler, IJobRepository jobRepo = null, string url = null)
        {
            switch (storage.Type)
            {
                case DestinationTypes.Box:
                    return new BoxStorage(url, storage, user);
                case DestinationTypes.Folder:
                    return new FolderStorage(storage.ConnectionString, user);
                case DestinationTypes.Ftp:
                    return new FtpStorage(storage.ConnectionString, user);
                case DestinationTypes.DropBox:
                    return new DropBoxStorage(storage.ConnectionString, user);
                case DestinationTypes.GoogleDrive:
                    return new GoogleDriveStorage(storage.ConnectionString, user);
                case DestinationTypes.OneDrivePersonal:
                    return new OneDriveStorage(storage.ConnectionString, user, false);
                case DestinationTypes.OneDriveBusiness:
                    return new OneDriveStorage(storage.ConnectionString, user, true);
                case DestinationTypes.SharePointOnline:
                    return new SharePointOnlineStorage(storage.ConnectionString, user, false);

                case DestinationTypes.Spooler:
                case DestinationTypes.SharedQ:
                    return new ZenmeBexStorage(user, storage, jobRepo, sharedSpooler);
                case DestinationTypes.WebDAV:
                    return new WebDAVStorage(storage.ConnectionString, user);
                default:
                    return new EmptyStorage();
            }
        }
    }
}
