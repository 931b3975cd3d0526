/*
 * Uploads files to a SharePoint site through the client object model and can fill in the resulting
 * list item's fields and its author and editor. PrepareConnection must run first: it parses the
 * JSON connection string into _spConf and builds _clientContext, which every other method uses.
 * With metadata, the file is first streamed up, then its list item is found by the server-relative
 * path the upload returns. Matching fields are written, the file is checked in if it is checked
 * out, and Author and Editor are set last. Disconnect disposes the shared context.
 */
using Microsoft.SharePoint.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Storage
{
    public class SharePointStorage : BaseWriteOnlyStorage
    {
        protected ClientContext _clientContext;
        protected SharepointConfiguration _spConf;

        public SharePointStorage(string connection, ZenmeBex.Contracts.Entities.User user)
            : base(connection, user)
        {
        }

        public override bool PrepareConnection()
        {
            _spConf = JsonConvert.DeserializeObject<SharepointConfiguration>(ConnectionString);
            // Url and Web are joined with no separator, so any slash between them must come from
            // the configured values.
            string url = string.Format("{0}{1}", _spConf.Url, _spConf.Web);
            var ctx = new ClientContext(url) {
                AuthenticationMode = ClientAuthenticationMode.Default,
                Credentials = _spConf.Credentials,
            };
            _clientContext = ctx;

            return true;
        }

        public override bool CanConnect()
        {
            return true;
        }

        public override string UploadFile(string source, string name)
        {
            string result = null;
            // FileMode.Open throws if the source file does not exist; the stream is closed once
            // the upload returns.
            using (var fileStream = new FileStream(source, FileMode.Open))
            {
                result = UploadFile(name, fileStream);
            }

            return result;
        }

        public override string UploadFile(string source, string name, IDictionary<string, string> metadata)
        {
            string filename = UploadFile(source, name);
            ListItem item = GetItemFromFilename(filename);
            // UpdateInfo checks the file in, so the author and editor update runs on the
            // checked-in item.
            UpdateInfo(item, metadata);
            UpdateAuthorAndEditor(item);

            return filename;
        }

        protected virtual string UploadFile(string name, Stream filestream)
        {
            // Example: Web null, Path "/Docs", name "a.pdf" gives "//Docs/a.pdf", and collapsing
            // double slashes yields "/Docs/a.pdf".
            string filename = string.Format("{0}/{1}/{2}", _spConf.Web ?? string.Empty, _spConf.Path, name).Replace("//", "/");
            // The final argument allows an existing file at the same path to be overwritten.
            Microsoft.SharePoint.Client.File.SaveBinaryDirect(_clientContext, filename, filestream, true);

            return filename;
        }

        public override void Disconnect()
        {
            _clientContext.Dispose();
        }

        #region Private Methods

        private ListItem GetItemFromFilename(string name)
        {
            ListItem listItem = null;

            Microsoft.SharePoint.Client.File file = _clientContext.Web.GetFileByServerRelativeUrl(name);
            // Requesting ListItemAllFields here brings the file's list item back in the same round
            // trip.
            _clientContext.Load(file, f => f.ListItemAllFields);
            _clientContext.ExecuteQuery();

            listItem = file.ListItemAllFields;
            return listItem;
        }

        protected virtual void UpdateAuthorAndEditor(ListItem item)
        {
            // With an empty or null login the item keeps the author and editor SharePoint
            // assigned.
            if (!string.IsNullOrEmpty(User.Login()))
            {
                Microsoft.SharePoint.Client.User user = _clientContext.Web.EnsureUser(User.Login());
                _clientContext.Load(user);
                _clientContext.Load(item);
                _clientContext.ExecuteQuery();

                // User fields take a lookup value of the form "id;#login".
                string v = string.Format("{0};#{1}", user.Id, user.LoginName);

                item["Author"] = v;
                item["Editor"] = v;
                item.Update();

                _clientContext.ExecuteQuery();
            }
        }

        private void UpdateInfo(ListItem item, IDictionary<string, string> metadata)
        {
            FieldCollection fields = item.ParentList.Fields;
            _clientContext.Load(fields);
            _clientContext.ExecuteQuery();

            foreach (Field field in fields)
            {
                // Metadata keys are matched against display titles but written under internal
                // names; keys that match no field are ignored.
                if (metadata.ContainsKey(field.Title))
                {
                    Log.Trace("Filling field: {0} ({1}) with value {2}", field.Title, field.InternalName, metadata[field.Title]);
                    item[field.InternalName] = metadata[field.Title];
                }
            }
            item.Update();
            // The file is loaded so its CheckOutType is known before deciding whether to check it
            // in.
            _clientContext.Load(item.File);
            _clientContext.ExecuteQuery();

            if (item.File.CheckOutType != CheckOutType.None)
            {
                item.File.CheckIn("ZenmeBex import", CheckinType.MajorCheckIn);
                _clientContext.ExecuteQuery();
            }
        }

        #endregion Private Methods
    }
}
