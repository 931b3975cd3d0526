/*
 * Common base for storage back ends: it keeps the connection string and user, declares the
 * listing, transfer and parsing operations each back end supplies, and provides defaults for
 * disconnecting, metadata uploads and resetting the configuration.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Storage
{
    public abstract class BaseStorage : IStorage
    {
        protected NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        public User User { get; set; }
        public string ConnectionString { get; private set; }

        public BaseStorage(string connection, User user)
        {
            ConnectionString = connection;
            User = user;
        }

        public abstract bool CanConnect();

        public abstract StorageItemDetail Detail(IStorageItem item);

        public abstract string DownloadItem(IStorageItem item);

        public abstract IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null);

        protected bool IsExtensionSupported(string ext)
        {
            // Case-sensitive check: .doc, .ppt and .xls match as prefixes, so .docx or .xlsm pass
            // too, while the rest must match exactly, so .PDF or .jpeg are rejected.
            return ext.StartsWith(".doc") || ext.StartsWith(".ppt") || ext.StartsWith(".xls") || ext == ".pdf" ||
                   ext == ".txt" || ext == ".jpg" || ext == ".tif" || ext == ".tiff" || ext == ".png";
        }

        public virtual void Disconnect()
        {
        }

        public IList<IStorageItem> Ls(IStorageItem parent = null, string search = null)
        {
            return Ls(parent, true, search);
        }

        public abstract string UploadFile(string source, string name);

        public virtual string UploadFile(string source, string name, IDictionary<string, string> metadata)
        {
            // Metadata is dropped by default; only back ends that override this use it.
            return UploadFile(source, name);
        }

        public abstract IStorageItem CreateFolder(IStorageItem parent, string name);

        public abstract bool PrepareConnection();

        public abstract IStorageItem ParseParentItem(string input);

        public abstract IStorageItem ParseListItem(string id, string parent);

        public virtual void Reset(string configuration)
        {
            // Besides the constructor, this is the only way to change ConnectionString, whose
            // setter is private.
            ConnectionString = configuration;
        }
    }
}
