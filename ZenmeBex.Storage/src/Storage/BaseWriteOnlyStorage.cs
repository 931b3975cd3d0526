/*
 * Serves as the base for storage backends that can receive data but never expose it. Every
 * override here throws NotSupportedException: listing, downloading, item details, folder creation
 * and item parsing. The constructor hands connection and user to BaseStorage unchanged, and
 * UploadFile is left to the base or to subclasses.
 */
using System;
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Storage
{
    public abstract class BaseWriteOnlyStorage : BaseStorage
    {
        /// <summary>
        /// Connection and user pass unchanged to BaseStorage; this class keeps no state of its own.
        /// </summary>
        public BaseWriteOnlyStorage(string connection, User user) : base(connection, user)
        {
        }

        /// <summary>
        /// A write-only storage can't be browsed or read.
        /// </summary>
        public override IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null)
        {
            throw new NotSupportedException("Storage is write-only.");
        }

        public override string DownloadItem(IStorageItem item)
        {
            throw new NotSupportedException("Storage is write-only.");
        }

        public override StorageItemDetail Detail(IStorageItem item)
        {
            throw new NotSupportedException("Storage is write-only.");
        }

        /// <summary>
        /// Folder creation is refused too, so uploads go only where BaseStorage or a subclass
        /// places them.
        /// </summary>
        public override IStorageItem CreateFolder(IStorageItem parent, string name)
        {
            throw new NotSupportedException("Storage is write-only.");
        }

        /// <summary>
        /// Both parse methods throw as well, so no IStorageItem can be built from ids through this
        /// class.
        /// </summary>
        public override IStorageItem ParseParentItem(string input)
        {
            throw new NotSupportedException("Storage is write-only.");
        }

        public override IStorageItem ParseListItem(string id, string parent)
        {
            throw new NotSupportedException("Storage is write-only.");
        }
    }
}
