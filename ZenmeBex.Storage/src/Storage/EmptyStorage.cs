/*
 * Placeholder storage with no connection string or user. It reports that it can neither connect
 * nor prepare a connection, parses every input to null, and throws NotImplementedException for
 * details, downloads and listings.
 */
using System;
using System.Collections.Generic;
using ZenmeBex.Contracts;

namespace ZenmeBex.Storage
{
    internal class EmptyStorage : BaseReadOnlyStorage
    {
        public EmptyStorage() : base(null, null)
        {
        }

        public override bool CanConnect()
        {
            return false;
        }

        public override StorageItemDetail Detail(IStorageItem item)
        {
            throw new NotImplementedException();
        }

        public override string DownloadItem(IStorageItem item)
        {
            throw new NotImplementedException();
        }

        public override IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null)
        {
            throw new NotImplementedException();
        }

        public override IStorageItem ParseListItem(string id, string parent)
        {
            return null;
        }

        public override IStorageItem ParseParentItem(string input)
        {
            return null;
        }

        public override bool PrepareConnection()
        {
            return false;
        }
    }
}
