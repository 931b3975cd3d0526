/*
 * Uploads scan blocks to Box. CanDeliver reads Box settings from the connection string and, when
 * they are not authorized, falls back to the user's stored Box token. It must run before
 * CreateDelivery, which builds the client from the chosen tokens, and DoDelivery needs that client
 * in turn. DoDelivery turns the configured backslash-separated path into a folder id, creating
 * missing folders on the way. It then uploads each file and its metadata, renaming on name
 * conflicts. When the SDK reports a new session, changed tokens are sent to the URL given at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Box.V2;
using Box.V2.Auth;
using Box.V2.Config;
using Box.V2.Exceptions;
using Box.V2.Managers;
using Box.V2.Models;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using RestSharp;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class BoxDelivery : BaseDelivery
    {
        /// <summary>
        /// Application credentials passed to BoxConfig in CreateDelivery; the access and refresh
        /// tokens come separately from _conf.
        /// </summary>
        private static string ClientId = "YOUR_BOX_CLIENT_ID";
        private static String ClientKey = "YOUR_BOX_CLIENT_SECRET";

        /// <summary>
        /// Null until CreateDelivery runs; every Box call in DoDelivery and LoadFolder goes through
        /// it.
        /// </summary>
        private BoxClient _client;

        private BoxConfiguration _conf;
        public BoxConfiguration Configuration
        {
            get { return _conf; }
        }

        public BoxClient Client
        {
            get { return _client; }
        }

        /// <summary>
        /// Base address for the token-update request; when null or empty, renewed tokens are not
        /// reported anywhere.
        /// </summary>
        private string _url;

        /// <summary>
        /// Sent with DeliveryId in the token-update request; it stays "Destination" unless
        /// CanDeliver switches to the user's own token, which sets it to "User".
        /// </summary>
        private string _entity = "Destination";



        public BoxDelivery(string url)
        {
            _url = url;
        }

        public override bool CanDeliver()
        {
            // Parsed again on every call, so a fallback chosen on an earlier call is replaced by
            // the global settings first.
            _conf = JsonConvert.DeserializeObject<BoxConfiguration>(ConnectionString);
            if (!_conf.IsAuthorized())
            {
                var c = User.Credentials.FirstOrDefault(e => e.Type == CredentialType.BoxToken);
                if (c != null && !string.IsNullOrEmpty(c.Value))
                {
                    var tmp = JsonConvert.DeserializeObject<BoxConfiguration>(c.Value);
                    // The folder path always comes from the global settings, even when the tokens
                    // come from the user's credential.
                    tmp.Path = _conf.Path;
                    _conf = tmp;
                    _entity = "User";
                    // From here on, token updates are reported against the user's id instead of
                    // the destination.
                    DeliveryId = User.Id;
                }
            }

            if (!_conf.IsAuthorized())
            {
                Log.Warn("Box has not global permission and user didn't authorize ZenmeBex.");
            }
            // True only if either the global settings or the user's token carry authorization.
            return _conf.IsAuthorized();
        }

        public override bool CreateDelivery()
        {
            var config = new BoxConfig(ClientId, ClientKey, new Uri("http://localhost"));
            // The pair from _conf seeds the session; a renewed pair reaches SessionAuthenticated,
            // which is hooked up next.
            var session = new OAuthSession(_conf.AccessToken, _conf.RefreshToken, 3600, "bearer");
            _client = new BoxClient(config, session);
            _client.Auth.SessionAuthenticated += new EventHandler<SessionAuthenticatedEventArgs>(SessionAuthenticated);
            return true;
        }

        private void SessionAuthenticated(object sender, SessionAuthenticatedEventArgs e)
        {
            // A differing refresh token marks a renewal. _conf is not updated here, so each later
            // renewal is compared with the starting token again.
            if (_conf.RefreshToken != e.Session.RefreshToken && !string.IsNullOrEmpty(_url))
            {
                //Tokens is changed and send them to server
                var client = new RestClient(new Uri(_url));

                //Generate request.
                var req = new RestRequest("OAuth/Box", Method.GET) { RequestFormat = DataFormat.Json };
                // With a GET request, RestSharp sends these values as query-string parameters.
                req.AddParameter("id", DeliveryId);
                req.AddParameter("entity", _entity);
                req.AddParameter("accessToken", e.Session.AccessToken);
                req.AddParameter("refreshToken", e.Session.RefreshToken);

                // The body is deserialized as Preview, but only the status code is used.
                var res = client.Execute<Preview>(req);

                // A failed update is only logged; the upload that triggered the renewal carries
                // on.
                if (res.StatusCode != HttpStatusCode.OK)
                {
                    Log.Warn("Cannot update Box tokens for {0} {1}!", _entity, DeliveryId);
                }    
            }            
        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            // "0" is the Box id of the root folder, used when no path is configured.
            var folderId = "0";
            if (!string.IsNullOrEmpty(_conf.Path))
            {
                folderId = LoadFolder(folderId, _conf.Path);
            }

            foreach (var block in blocks)
            {
                // The metadata file, when present, goes into the same folder as the scan.
                DeliverFile(block.FilePath, block.Filename, folderId);
                if (block.MetadataPath != null)
                {
                    DeliverFile(block.MetadataPath, block.MetadataFilename, folderId);
                }
            }
        }

        private void DeliverFile(string path, string filename, string folder)
        {
            // FileMode.Open throws if the source file is missing; the one stream serves the
            // preflight loop and the upload.
            using (var stream = new FileStream(path, FileMode.Open))
            {
                var chnaged = true;
                // A preflight check that fails with 409 Conflict renames and retries. For example,
                // "scan.pdf" becomes "scan_1.pdf" and then "scan_1_1.pdf" until Box accepts the
                // name; any other error leaves the method.
                do
                {
                    var check = new BoxPreflightCheckRequest
                    {
                        Name = filename,
                        Parent = new BoxRequestEntity { Id = folder }
                    };
                    try
                    {
                        // RunSync blocks until the check finishes, so a failure arrives here as an
                        // exception.
                        AsyncHelpers.RunSync(() => _client.FilesManager.PreflightCheck(check));
                        chnaged = false;
                    }
                    catch (Exception ex)
                    {
                        if (!IsNameConflict(ex))
                        {
                            throw;
                        }
                        filename = String.Format("{0}_1{1}", Path.GetFileNameWithoutExtension(filename),
                            Path.GetExtension(filename));
                    }
                } while (chnaged);

                var req = new BoxFileRequest
                {
                    Name = filename,
                    Parent = new BoxRequestEntity { Id = folder }
                };
                // The upload uses the final name; the stream is still at its start because the
                // preflight checks never read it.
                var file = AsyncHelpers.RunSync(() => _client.FilesManager.UploadAsync(req, stream, null, null, null, true, null));

                Log.Trace("New file {0} with id {1} was created in folder {2}", file.Name, file.Id, folder);
            }
        }

        private static bool IsNameConflict(Exception ex)
        {
            // Errors from synchronously run tasks can arrive wrapped in AggregateException, so
            // only the first inner exception is examined.
            var agg = ex as AggregateException;
            if (agg != null && agg.InnerException != null)
            {
                ex = agg.InnerException;
            }
            var boxEx = ex as BoxException;
            return boxEx != null && boxEx.StatusCode == HttpStatusCode.Conflict;
        }

        /// <summary>
        /// Splits the path at its first backslash and descends one level per call. For
        /// "Scans\Office", it finds or creates "Scans" under id, then recurses with "Office" under
        /// that folder's id. When the remainder is null it returns the id reached.
        /// </summary>
        public string LoadFolder(string id, string path)
        {
            var fId = id;
            if (!string.IsNullOrEmpty(path))
            {
                var sepIndex = path.IndexOf('\\');
                // A leading backslash gives index 0, which is not above 0, so the whole string is
                // used as the name.
                var name = sepIndex > 0 ? path.Substring(0, sepIndex) : path;
                var rest = sepIndex > 0 ? path.Substring(sepIndex + 1) : null;

                //Try to find it.
                var items = AsyncHelpers.RunSync(() => _client.FoldersManager.GetFolderItemsAsync(id, 500));
                // Lists up to 500 entries of the folder and matches on the exact name.
                var item = items.Entries.FirstOrDefault(e => e.Name == name);

                if (item == null)
                {
                    //Try to create it.
                    item = AsyncHelpers.RunSync(() => _client.FoldersManager.CreateAsync(new BoxFolderRequest
                    {
                        Name = name,
                        Parent = new BoxRequestEntity { Id = id }
                    }));
                }
                // The recursion ends when rest is null or empty, and the deepest id is returned.
                fId = LoadFolder(item.Id, rest);
            }

            return fId;
        }
    }
}
