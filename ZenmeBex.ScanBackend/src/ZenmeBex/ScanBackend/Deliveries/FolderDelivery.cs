/*
 * Copies scans into a folder: the global Path if set, otherwise the user's home-folder credential.
 * When the settings ask for authentication, the work goes to UncDeliveryQueue and the caller
 * blocks until the queued task's event is set. Otherwise the files are copied directly. Scan names
 * are made unique unless Overwrite is on, and block.Filename is updated to the name actually used.
 * Metadata files are always overwritten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using Newtonsoft.Json;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class FolderDelivery : BaseDelivery
    {

        private FolderConfiguration _folderConf;
        public FolderConfiguration FolderConfiguration
        {
            get { return _folderConf; }
        }

        /// <summary>
        /// Parsing here means CanDeliver skips parsing for settings supplied at construction.
        /// </summary>
        public FolderDelivery(string conf)
        {
            ConnectionString = conf;
            if (!string.IsNullOrEmpty(ConnectionString))
            {
                //Get config
                _folderConf = JsonConvert.DeserializeObject<FolderConfiguration>(ConnectionString);
            }

        }

        public string RootPath()
        {
            // First throws if there is no home-folder credential; CanDeliver checks this before
            // delivery.
            return HasGlobalSettings() ? _folderConf.Path : User.Credentials.First(e => e.Type == CredentialType.HomeFolder).Value;
        }

        public override bool CanDeliver()
        {
            //Parsing global settings
            if (!string.IsNullOrEmpty(ConnectionString) && _folderConf == null)
            {
                // Runs only when _folderConf is still unset, as after Reset.
                _folderConf = JsonConvert.DeserializeObject<FolderConfiguration>(ConnectionString);
            }

            var result = HasGlobalSettings() || User.Credentials.FirstOrDefault(e => e.Type == CredentialType.HomeFolder) != null;

            if (!result)
            {
                Log.Warn("Global folder is empty and user hasn't any home folder.");
            }

            return result;

        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            var path = RootPath();

            if (_folderConf != null && _folderConf.UseAuthentication())
            {
                //User credentials
                var reset = new AutoResetEvent(false);

                // The queued task gets the same event, and WaitOne below has no timeout, so this
                // thread waits until that event is set.
                UncDeliveryQueue.Instance.Add(new UncDeliveryTask(path, blocks, _folderConf, reset));

                reset.WaitOne();
            }
            else
            {
                Deliver(path, blocks);
            }

        }

        private void Deliver(string path, IList<ScanBlock> blocks)
        {
            //Check the path
            if (!Directory.Exists(path))
            {
                // CreateDirectory also creates any missing parent directories.
                Directory.CreateDirectory(path);
            }

            foreach (var block in blocks)
            {
                // The block keeps the final name, so later readers of the block see the file as it
                // was written.
                block.Filename = Move(block.FilePath, Path.Combine(path, block.Filename), path);

                if (block.MetadataPath != null)
                {
                    // Metadata keeps its name and replaces any existing file, even when scans are
                    // being renamed.
                    File.Copy(block.MetadataPath, Path.Combine(path, block.MetadataFilename), true);
                }
            }
        }

        private string Move(string src, string dst, string path)
        {
            //Unique filename if overwrite is disabled
            var dest = dst;
            // With no settings, or with Overwrite off, an existing target is not replaced.
            if (File.Exists(dst) && (_folderConf == null || !_folderConf.Overwrite))
            {
                var i = 0;
                var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(dst) ?? String.Empty;
                var extension = Path.GetExtension(dst) ?? String.Empty;
                do
                {
                    i++;
                    // The counter is padded to three digits; if "scan.pdf" exists, "scan_001.pdf"
                    // is tried, then "scan_002.pdf", until a free name is found.
                    dest = Path.Combine(path, String.Format("{0}_{1:000}{2}", fileNameWithoutExtension, i, extension));
                } while (File.Exists(dest));
            }

            Log.Trace("Copying file {0} to {1}", src, dest);
            // Overwrite is true, so an existing target is replaced when Overwrite allowed keeping
            // its name.
            File.Copy(src, dest, true);

            return Path.GetFileName(dest);
        }

        private bool HasGlobalSettings()
        {
            // The global settings apply only when they carry a non-empty Path.
            return _folderConf != null && !String.IsNullOrEmpty(_folderConf.Path);
        }

        public override void Reset(string configuration)
        {
            base.Reset(configuration);
            // Clearing the settings makes the next CanDeliver parse the new configuration.
            _folderConf = null;
        }
    }
}
