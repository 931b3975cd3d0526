/*
 * Stores and lists files on an FTP server through FluentFTP, with server, credentials and base
 * path read as JSON from ConnectionString. CanConnect must run first, since it parses those
 * settings, and PrepareConnection then opens the client that the other members use. Remote paths
 * are built from the base path with a leading slash, followed by the item Id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using FluentFTP;
using Newtonsoft.Json;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Storage
{
    public class FtpStorage : BaseStorage
    {
        private const int BufferLength = 65536;
        private FtpConfiguration _ftpConf;
        private FtpClient _client;
        private NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

        public FtpStorage(string config, User user) : base(config, user)
        {
        }

        public override bool CanConnect()
        {
            _ftpConf = JsonConvert.DeserializeObject<FtpConfiguration>(ConnectionString);

            // Only the server is required; login and path may be missing.
            var result = !string.IsNullOrEmpty(_ftpConf?.Server);
            if (!result)
            {
                Log.Warn("Ftp connection is not configured correctly.");
            }

            return result;
        }

        public override bool PrepareConnection()
        {
            // An index of zero or less means there is no colon, or a colon at the very start, and
            // the whole string becomes the host. Example: host:2121 gives host and port 2121; a
            // non-numeric port makes int.Parse throw.
            if (_ftpConf.Server.IndexOf(":", StringComparison.Ordinal) <= 0)
            {
                _client = new FtpClient(_ftpConf.Server);
            }
            else
            {
                _client = new FtpClient(_ftpConf.Server.Substring(0, _ftpConf.Server.IndexOf(":", StringComparison.Ordinal)));
                _client.Port = int.Parse(_ftpConf.Server.Substring(_ftpConf.Server.IndexOf(":", StringComparison.Ordinal) + 1));
            }

            if (!string.IsNullOrEmpty(_ftpConf.Login))
            {
                _client.Credentials = new NetworkCredential(_ftpConf.Login, _ftpConf.Password);
            }

            _client.AutoConnect();

            return _client.IsConnected;
        }

        public override StorageItemDetail Detail(IStorageItem item)
        {
            StorageItemDetail result = null;
            var path = $"/{_ftpConf?.Path}/{item.Id}";
            var info = _client.GetObjectInfo(path);
            // A null info from the server yields a null detail.
            if (info != null)
            {
                result = new StorageItemDetail
                {
                    Id = item.Id,
                    Title = info.Name,
                    Created = info.Modified,
                    Owner = info.RawOwner
                };
            }

            return result;
        }

        public override string DownloadItem(IStorageItem item)
        {
            var source = $"/{_ftpConf?.Path}/{item.Id}";
            // The file goes to the temp folder under the Id's file name, and null is returned
            // unless FluentFTP reports success.
            var tmp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(item.Id));
            var success = _client.DownloadFile(tmp, source);

            return (success == FtpStatus.Success) ? tmp : null;
        }

        public override IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null)
        {
            var result = new List<IStorageItem>();

            // A parent Id is used as an absolute directory path; without a parent the base path is
            // listed.
            var dir = parent != null ? parent.Id : $"/{_ftpConf?.Path}";
            foreach (var fileInfo in _client.GetListing(dir))
            {
                var isDir = fileInfo.Type == FtpFileSystemObjectType.Directory;
                // Directories are always kept, and files only when showFiles is set and the
                // extension is supported; the search filter, a case-insensitive substring match,
                // applies to both.
                if (isDir || showFiles && IsSupported(fileInfo.Name))
                {
                    if (!string.IsNullOrEmpty(search))
                    {
                        if (fileInfo.Name.IndexOf(search, StringComparison.InvariantCultureIgnoreCase) < 0)
                        {
                            continue;
                        }
                    }
                    result.Add(new BaseStorageItem {Id = fileInfo.Name, Name = fileInfo.Name, IsDirectory = isDir});
                }
            }

            return result;
        }

        private bool IsSupported(string name)
        {
            // A name without a dot is passed whole and so matches no supported extension.
            var ext = name.LastIndexOf(".", StringComparison.Ordinal) >= 0
                ? name.Substring(name.LastIndexOf("."))
                : name;

            return IsExtensionSupported(ext);
        }

        public override string UploadFile(string source, string name)
        {
            var target = $"/{_ftpConf?.Path}/{name}";
            // Existing remote files are overwritten; the method returns the given name, or null on
            // failure.
            var success = _client.UploadFile(source, target, FtpRemoteExists.Overwrite);

            return (success == FtpStatus.Success) ? name : null;
        }

        public override IStorageItem CreateFolder(IStorageItem parent, string name)
        {
            var path = $"/{ _ftpConf?.Path}/{ parent?.Id}/{name}";
            _client.CreateDirectory(path);
            return new BaseStorageItem {Id = name, Name = name};
        }

        public override IStorageItem ParseParentItem(string input)
        {
            IStorageItem result = null;
            if (!string.IsNullOrEmpty(input))
            {
                // The first character of input is dropped before the base path is prefixed: with
                // base docs, /scans gives /docs/scans.
                result = new BaseStorageItem {Id = $"/{_ftpConf?.Path}/{input.Substring(1)}"};
            }

            return result;
        }

        public override IStorageItem ParseListItem(string id, string parent)
        {
            // The parent loses its first character and is joined with id: parent /docs and id
            // a.pdf give docs/a.pdf, and a null parent gives /a.pdf.
            return new BaseStorageItem {Id = $"{parent?.Substring(1) ?? string.Empty}/{id}", Name = id};
        }

        public override void Disconnect()
        {
            _client.Disconnect();

            base.Disconnect();
        }

        public void DeleteDirectory(string path)
        {
            // Missing directories or files are skipped, so deleting them twice does nothing.
            if (_client.DirectoryExists(path))
            {
                _client.DeleteDirectory(path);
            }
        }

        public void DeleteFile(string path)
        {
            if (_client.FileExists(path))
            {
                _client.DeleteFile(path);
            }
        }
    }
}
