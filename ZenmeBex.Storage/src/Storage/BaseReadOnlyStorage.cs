/*
 * Base for storage that can only be read: it passes the connection and user to BaseStorage, and
 * rejects uploads and folder creation with NotSupportedException.
 */
using System;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Storage
{
    public abstract class BaseReadOnlyStorage : BaseStorage
    {
        public BaseReadOnlyStorage(string connection, User user) : base(connection, user)
        {
        }

        /// <summary>
        /// A read-only storage takes no files.
        /// </summary>
        public override string UploadFile(string source, string name)
        {
            throw new NotSupportedException("Storage is read-only.");
        }

        /// <summary>
        /// Fails before parent or name are checked, so even null arguments get
        /// NotSupportedException.
        /// </summary>
        public override IStorageItem CreateFolder(IStorageItem parent, string name)
        {
            throw new NotSupportedException("Storage is read-only.");
        }
    }
}
