/*
 * Plain data holder returned by each storage's Detail. What FileType and Owner hold depends on the
 * storage, e.g. an extension locally and a MIME type on OneDrive.
 */
using System;

namespace ZenmeBex.Ipp.Storage
{
    public class StorageItemDetail
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string Owner { get; set; }

        public DateTime Created { get; set; }

        public string FileType { get; set; }

        public StorageItemDetail()
        {
        }
    }
}
