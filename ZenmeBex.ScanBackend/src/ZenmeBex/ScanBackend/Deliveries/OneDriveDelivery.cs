/*
 * Uploads scan blocks to OneDrive, either a Microsoft account drive or OneDrive for Business
 * depending on the constructor flag. CanDeliver parses the connection string into Config and must
 * run first. CreateDelivery chooses a token from the global configuration or the user's credential
 * and builds the client synchronously through AsyncHelpers.RunSync. DoDelivery then uploads each
 * file, and its metadata file when present, under Config.Path.
 */
using Microsoft.OneDrive.Sdk;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class OneDriveDelivery : BaseDelivery
    {
        private static readonly string[] Scopes =
        {
            "onedrive.readwrite"
        };

        /// <summary>
        /// Decides both which credential type is looked up on the user and which kind of client
        /// CreateDelivery builds.
        /// </summary>
        private bool Business { get; set; }

        public IOneDriveClient Client { get; set; }  

        public OneDriveConfiguration Config { get; set; }

        public OneDriveDelivery(bool business)
        {
            Business = business;
        }

        public override bool CanDeliver()
        {
            Config = JsonConvert.DeserializeObject<OneDriveConfiguration>(this.ConnectionString);
            var type = Business ? CredentialType.ONEDRIVE_BUSINESS_TOKEN : CredentialType.ONEDRIVE_TOKEN;
            var valid = Config.IsAuthorized() ||
                        User.Credentials.Any(e => e.Type == type);
            if (!valid)
            {
                Log.Warn("OneDrive has not global permission and user didn't authorize ZenmeBex.");
            }
            return valid;
        }

        public override bool CreateDelivery()
        {
            var type = Business ? CredentialType.ONEDRIVE_BUSINESS_TOKEN : CredentialType.ONEDRIVE_TOKEN;
            var credential = User.Credentials.FirstOrDefault(e => e.Type == type);

            // For Business, a user credential holds a JSON OneDriveConfiguration. Its endpoint,
            // resource and token are copied into Config so that GetBusinessClient uses them.
            if (Business && !Config.IsAuthorized() && credential != null)
            {
                var myConf = JsonConvert.DeserializeObject<OneDriveConfiguration>(credential.Value);
                Config.EndpointUri = myConf.EndpointUri;
                Config.ResourceId = myConf.ResourceId;
                Config.Token = myConf.Token;
            }
            // For the Microsoft account client the global token wins; otherwise the raw credential
            // value is the token. The Business client reads Config directly and does not use this
            // value.
            var token = Config.IsAuthorized() ? Config.Token : credential.Value;

            Client = AsyncHelpers.RunSync(() => Business ? OneDriveBusinessHelper.GetBusinessClient(Config) : OneDriveClient.GetSilentlyAuthenticatedMicrosoftAccountClient(
                "YOUR_ONEDRIVE_CLIENT_ID",
                "https://login.live.com/oauth20_desktop.srf",
                Scopes,
                "YOUR_ONEDRIVE_CLIENT_SECRET",
                token,
                null,
                null));
            
            return Client != null;
        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            // A missing Path puts uploads at the drive root; for example, Path null and name
            // scan.pdf give the item path "/scan.pdf".
            var path = Config.Path ?? string.Empty;
            foreach (var block in blocks)
            {
                // Each upload is awaited synchronously, so files go up one at a time in block
                // order.
                AsyncHelpers.RunSync(() => DeliverFile(block.FilePath, block.Filename, path));
                if (block.MetadataPath != null)
                {
                    AsyncHelpers.RunSync(() => DeliverFile(block.MetadataPath, block.MetadataFilename, path));
                }
            }
        }

        private async Task DeliverFile(string source, string name, string folder)
        {
            // The stream is disposed after the upload completes, releasing the local file.
            using (var fileStream = new FileStream(source, FileMode.Open))
            {
                var uploadedItem = await Client.Drive.Root.ItemWithPath($"{folder}/{name}").Content.Request().PutAsync<Item>(fileStream);
                Log.Trace("File {0} ({1} b) was uploaded to {2} (OneDrive).", uploadedItem.Name, uploadedItem.Size,
                    uploadedItem.Id);
            }
        }
    }
}
