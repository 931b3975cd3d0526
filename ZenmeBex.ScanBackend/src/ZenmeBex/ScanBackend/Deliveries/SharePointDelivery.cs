/*
 * Uploads scan blocks to a SharePoint document library through the client object model.
 * CreateDelivery parses the connection string into _spConf and opens a ClientContext with the
 * configured credentials. For each file and metadata file, DoDelivery uploads the bytes, loads the
 * resulting list item, fills list fields from the block metadata, checks the file in if needed and
 * sets Author and Editor to the scanning user. FinishDelivery disposes the context, which ends the
 * object's use. UploadFile and UpdateAuthorAndEditor are virtual so a subclass can replace the
 * upload and the user update.
 */
using System;
using Microsoft.SharePoint.Client;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using System.Collections.Generic;
using File = Microsoft.SharePoint.Client.File;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class SharePointDelivery : BaseDelivery
    {
        /// <summary>
        /// Shared with subclasses, which set both fields in their own CreateDelivery.
        /// </summary>
        protected ClientContext _clientContext;
        protected SharepointConfiguration _spConf;

        public override bool CreateDelivery()
        {
            _spConf = JsonConvert.DeserializeObject<SharepointConfiguration>(this.ConnectionString);

            var baseUrl = $"{_spConf.Url}{_spConf.Web}";
            _clientContext = new ClientContext(baseUrl);
            _clientContext.AuthenticationMode = ClientAuthenticationMode.Default;
            _clientContext.Credentials = _spConf.Credentials;
            return true;
        }

        public override bool CanDeliver()
        {
            return true;
        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            foreach (var block in blocks)
            {
                // The metadata file receives the same list field values as the scan file.
                DeliverFile(block.FilePath, block.Filename, block.Metadata);
                if (block.MetadataPath != null)
                    DeliverFile(block.MetadataPath, block.MetadataFilename, block.Metadata);
            }
        }

        private void DeliverFile(string source, string name, IDictionary<string, string> metadata)
        {
            // Web, Path and name are joined with slashes, and doubled slashes are collapsed. For
            // example, Web "/sites/a", Path "/Docs" and name "x.pdf" give "/sites/a//Docs/x.pdf",
            // which becomes "/sites/a/Docs/x.pdf".
            var filename = String.Format("{0}/{1}/{2}", _spConf.Web ?? string.Empty, _spConf.Path, name ).Replace("//", "/");
            using (var fileStream = new System.IO.FileStream(source, System.IO.FileMode.Open))
            {
                UploadFile(filename, fileStream);
            }
            // The list item is read back by the same server-relative URL used for the upload, so
            // both steps must agree on the path.
            var createdItem = GetItemFromFilename(filename);
            UpdateInfo(createdItem, metadata);
            UpdateAuthorAndEditor(createdItem);
        }

        protected virtual void UploadFile(string filename, System.IO.Stream filestream)
        {
            File.SaveBinaryDirect(_clientContext, filename, filestream, true);
        }

        public override void FinishDelivery()
        {
            _clientContext.Dispose();
        }

        private ListItem GetItemFromFilename(string name)
        {
            var newFile = _clientContext.Web.GetFileByServerRelativeUrl(name);
            _clientContext.Load(newFile, f => f.ListItemAllFields);
            _clientContext.ExecuteQuery();

            return newFile.ListItemAllFields;
        }

        protected virtual void UpdateAuthorAndEditor(ListItem item)
        {
            // Skipped entirely when the user has no login, leaving Author and Editor as SharePoint
            // set them.
            if (!String.IsNullOrEmpty(User.Login()))
            {
                var webUser = _clientContext.Web.EnsureUser(User.Login());

                _clientContext.Load(webUser);
                _clientContext.Load(item);
                _clientContext.ExecuteQuery();

                // Uses the "id;#login" form of a SharePoint user lookup value, for example
                // "12;#login".
                var user = String.Format("{0};#{1}", webUser.Id, webUser.LoginName);
                item["Author"] = user;
                item["Editor"] = user;
                item.Update();
                _clientContext.ExecuteQuery();
            }
        }

        private void UpdateInfo(ListItem item, IDictionary<string, string> metadata)
        {
            var fields = item.ParentList.Fields;
            _clientContext.Load(fields);
            _clientContext.ExecuteQuery();

            foreach (var field in fields)
            {
                // Metadata keys are matched against field display titles, but values are written
                // by internal name. Keys that match no field are ignored.
                if (metadata.ContainsKey(field.Title))
                {
                    Log.Trace("Filling field: {0} ({1}) with value {2}", field.Title, field.InternalName, metadata[field.Title]);
                    item[field.InternalName] = metadata[field.Title];
                }
            }

            item.Update();
            _clientContext.Load(item.File);
            _clientContext.ExecuteQuery();

            // In a library that requires checkout, the uploaded file stays checked out until this
            // major check-in.
            if (item.File.CheckOutType != CheckOutType.None)
            {
                // we checkin file in major version
                item.File.CheckIn("ZenmeBex import", CheckinType.MajorCheckIn);
                _clientContext.ExecuteQuery();
            }
        }
    }
}
