/*
 * Uploads scan blocks to Dropbox. CanDeliver parses the global settings and accepts them when
 * authorized, or when the user has a Dropbox token credential. CreateDelivery relies on the _conf
 * set there: it builds the client through DropBoxHelper from the global settings, or else from the
 * JSON stored in that credential. DoDelivery then uploads every file and its metadata into the
 * configured path, replacing files of the same name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.ScanBackend.Helpers;
using Dropbox.Api;
using Dropbox.Api.Files;
using Newtonsoft.Json;
using File = System.IO.File;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class DropBoxDelivery : BaseDelivery
    {
        private DropBoxConfiguration _conf;
        private DropboxClient _client;

        public DropboxClient Client
        {
            get { return _client; }
        }

        public DropBoxConfiguration Configuration
        {
            get { return _conf; }
        }

        public override bool CanDeliver()
        {
            //parsing global config
            _conf = JsonConvert.DeserializeObject<DropBoxConfiguration>(ConnectionString);

            // Only the presence of the credential is checked here; its value is parsed later in
            // CreateDelivery.
            var result = _conf.IsAuthorized() || User.Credentials.FirstOrDefault(e => e.Type == CredentialType.DropBoxToken) != null;

            if (!result)
            {
                Log.Warn("DropBox has not global permission and user didn't authorize ZenmeBex.");
            }

            return result;
        }

        public override bool CreateDelivery()
        {
            // First cannot fail here if CanDeliver returned true, because that required either
            // authorization or this credential.
            var conf = _conf.IsAuthorized() ? _conf : JsonConvert.DeserializeObject<DropBoxConfiguration>(User.Credentials.First(e => e.Type == CredentialType.DropBoxToken).Value);

            _client = DropBoxHelper.CreateClient(conf);

            return true;
        }



        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            // The target path always comes from the global settings; without one, files go to the
            // root.
            var folder = _conf.Path ?? "/";
            foreach (var block in blocks)
            {
                DeliverFile(block.FilePath, block.Filename, folder);
                if (block.MetadataPath != null)
                {
                    DeliverFile(block.MetadataPath, block.MetadataFilename, folder);
                }
            }
        }

        private void DeliverFile(string source, string name, string folder)
        {
            // Normalizes the folder to a slash-delimited path with leading and trailing slashes;
            // "Scans\Out" becomes "/Scans/Out/".
            folder = folder.Replace('\\', '/');
            if (!folder.EndsWith("/"))
            {
                folder += "/";
            }
            if (!folder.StartsWith("/"))
            {
                folder = "/" + folder;
            }

            using (var stream = new FileStream(source, FileMode.Open))
            {
                // Overwrite mode replaces a file with the same name; Wait blocks, and a failure
                // surfaces as an AggregateException.
                var task = _client.Files.UploadAsync(folder + name, WriteMode.Overwrite.Instance, false, null, false, stream);
                task.Wait();
                Log.Trace("File {0} ({1} b) was uploaded to {2} (DropBox).", task.Result.Name, task.Result.Size, task.Result.PathDisplay);
            }
        }
    }
}
