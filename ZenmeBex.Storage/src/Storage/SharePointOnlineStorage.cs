/*
 * Connects to SharePoint Online with an OAuth access token obtained from a refresh token, and then
 * lists, creates, uploads and downloads folders and files through a SharePoint client context, or
 * lists sites through Microsoft Graph when useGraph is set. CanConnect must run before
 * PrepareConnection, because only CanConnect deserializes the connection string into _conf, which
 * PrepareConnection and the token request read. PrepareConnection then builds either the Graph
 * client or the client context and attaches the bearer token to every request. The folder, file
 * and detail methods work on the client context, so they rely on PrepareConnection having run with
 * Graph off. Reset marks when the target path differs from the one given at construction, which
 * makes folder lookup first try the last path segment as a folder GUID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Graph;
using Microsoft.SharePoint.Client;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.ScanBackend.Deliveries;
using ZenmeBex.Storage.Helpers;
using RestSharp;
using File = System.IO.File;
using Folder = Microsoft.SharePoint.Client.Folder;
using User = ZenmeBex.Contracts.Entities.User;

namespace ZenmeBex.Storage
{
    public class SharePointOnlineStorage : SharePointStorage
    {
        /// <summary>
        /// The connection string from construction; Reset compares each new configuration's Path
        /// against it.
        /// </summary>
        private readonly string originalConnection;

        private SharepointOnlineConfiguration _conf;
        /// <summary>
        /// Set by Reset when the configured Path differs from the constructor's Path; it is never
        /// cleared once set.
        /// </summary>
        private bool checkIdOnPath;
        private string _accessToken;

        private readonly bool _useGraph;
        private GraphServiceClient _graphClient;

        public SharePointOnlineStorage(string connection,
            User user, bool useGraph = false) : base(connection, user)
        {
            originalConnection = connection;
            _useGraph = useGraph;
        }

        public override void Reset(string configuration)
        {
            var firstConfig = JsonConvert.DeserializeObject<SharepointOnlineConfiguration>(originalConnection);
            var secondConfig = JsonConvert.DeserializeObject<SharepointOnlineConfiguration>(configuration);
            // Only the Path is compared; for example, a construction Path of "/Docs" and a new
            // Path of "/Docs/a1b2..." turns on GUID lookup in LoadParentFolder.
            if (firstConfig.Path != secondConfig.Path)
            {
                checkIdOnPath = true;
            }

            base.Reset(configuration);
        }

        public override bool CanConnect()
        {
            _conf = JsonConvert.DeserializeObject<SharepointOnlineConfiguration>(ConnectionString);

            bool canConnect;
            // Without a refresh token in the configuration, connecting depends on the user holding
            // a SharePoint token credential.
            if (string.IsNullOrEmpty(_conf.RefreshToken))
                canConnect = User.Credentials.FirstOrDefault(e => e.Type == CredentialType.SharepointToken) != null;
            else
                canConnect = true;

            if (!canConnect)
                Log.Warn("SharePoint Online has not global permission and user didn't authorize ZenmeBex.");

            return canConnect;
        }

        public override bool PrepareConnection()
        {
            _spConf = _conf;
            var credential = User.Credentials.FirstOrDefault(e => e.Type == CredentialType.SharepointToken);
            string refreshToken = _conf.RefreshToken;
            // A credential value that starts with "{" is read as a JSON configuration whose
            // RefreshToken replaces the one from the connection string.
            if (credential != null && credential.Value.StartsWith("{"))
            {
                var userConf = JsonConvert
                    .DeserializeObject<SharepointOnlineConfiguration>(credential.Value);
                Log.Debug("User has own SharePoint Online token.. use them");
                refreshToken = userConf.RefreshToken;
            }
            _accessToken = RefreshAccessToken(refreshToken);

            if (_useGraph)
            {
                // The delegate reads _accessToken when each request is sent, so every Graph
                // request carries the token fetched above.
                _graphClient = new GraphServiceClient(new DelegateAuthenticationProvider(
                  (requestMessage) =>
                  {
                      requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _accessToken);
                      return Task.FromResult(0);
                  }));
            }
            else
            {
                _clientContext = new ClientContext(_spConf.Url + _spConf.Web);
                // The handler adds the bearer header to every request this context executes.
                _clientContext.ExecutingWebRequest += (sender, e) =>
                {
                    e.WebRequestExecutor.RequestHeaders["Authorization"] =
                        "Bearer " + _accessToken;
                };
            }
            return true;
        }

        /// <summary>
        /// Exchanges a refresh token for an access token with an OAuth token request whose resource
        /// is Graph or the configured site URL, and throws a DeliveryException when the response
        /// carries an error.
        /// </summary>
        private string RefreshAccessToken(string refreshToken)
        {
            var client = new RestClient("https://login.microsoftonline.com/");

            var request = new RestRequest("/common/oauth2/token", Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            var body = new StringBuilder();
            // The client secret is URL-escaped because it is placed into a form-encoded body.
            body.Append("client_id=").Append(_conf.ClientId)
                .Append("&redirect_uri=https://oauth.scanportal.example/MicrosoftOnline/")
                .Append("&client_secret=").Append(Uri.EscapeDataString(_conf.ClientSecret))
                .Append("&grant_type=refresh_token")
                .Append("&resource=").Append(_useGraph ? "https://graph.microsoft.com" : _conf.Url)
                .Append("&refresh_token=").Append(refreshToken);
            request.AddParameter("application/x-www-form-urlencoded",
                body.ToString(), ParameterType.RequestBody);

            // RestSharp maps the JSON response onto Token, whose property names match the response
            // fields.
            IRestResponse<Token> tokenResponse = client.Execute<Token>(request);
            if (!string.IsNullOrEmpty(tokenResponse.Data.error))
            {
                Log.Error("Error while getting access token: {0}: {1}",
                    tokenResponse.Data.error, tokenResponse.Data.error_description);
                throw new DeliveryException("Cannot retrieve access token for Sharepoint Online");
            }
            return tokenResponse.Data.access_token;
        }

        public override IList<IStorageItem> Ls(IStorageItem parent = null, bool showFiles = true, string search = null)
        {
            List<IStorageItem> items = new List<IStorageItem>();
            Web web = _clientContext.Web;
            // With no configured path and no parent, the top level shown is the set of visible,
            // non-catalog document libraries, sorted by title.
            if (string.IsNullOrEmpty(_conf.Path) && parent == null)
            {
                var lists = _clientContext.LoadQuery(web.Lists.Where(
                    l => l.BaseType == BaseType.DocumentLibrary
                         && l.BaseTemplate == (int)ListTemplateType.DocumentLibrary).Include(
                    l => l.Id, l => l.Hidden, l => l.IsCatalog, l => l.BaseTemplate,
                    l => l.Title,
                    l => l.RootFolder.UniqueId));
                _clientContext.ExecuteQuery();
                foreach (var list in lists.OrderBy(e => e.Title))
                {
                    if (!list.Hidden && !list.IsCatalog && list.BaseTemplate == (int)ListTemplateType.DocumentLibrary)
                    {
                        items.Add(new GuidItem(list));
                    }
                }
            }
            else
            {
                // Otherwise the parent folder's subfolders are listed by name, followed by its
                // files when showFiles is set.
                var tmp = LoadParentFolder(parent);

                var folders = tmp.Folders;
                _clientContext.Load(folders);
                _clientContext.ExecuteQuery();

                foreach (var f in folders.OrderBy(e => e.Name))
                {
                    items.Add(new GuidItem(f));
                }


                if (showFiles)
                {
                    var filesInFolder = tmp.Files;
                    _clientContext.Load(filesInFolder);
                    _clientContext.ExecuteQuery();
                    if (filesInFolder != null)
                    {
                        foreach (var f in filesInFolder.OrderBy(e => e.Name))
                        {
                            // Files whose extension IsExtensionSupported rejects are left out of
                            // the listing.
                            if (IsExtensionSupported(Path.GetExtension(f.Name)))
                            {
                                items.Add(new GuidItem(f));
                            }
                        }
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Resolves a folder: a parent item by its GUID, or with no parent the configured target,
        /// first by GUID taken from the last path segment (only after Reset saw a changed path) and
        /// else by the server-relative URL Web plus Path.
        /// </summary>
        private Folder LoadParentFolder(IStorageItem parent)
        {
            Folder tmp = null;
            if (parent == null)
            {
                if (checkIdOnPath)
                {
                    var directTargetOfDelivery = _conf.Path.LastPartOfPath();
                    Guid guid;
                    if (Guid.TryParse(directTargetOfDelivery, out guid))
                    {
                        tmp = _clientContext.Web.GetFolderById(guid);
                    }
                }
                if (tmp == null)
                {
                    var path = _conf?.Web + _conf.Path;
                    tmp = _clientContext.Web.GetFolderByServerRelativeUrl(path);
                }
            }
            else
            {
                tmp = _clientContext.Web.GetFolderById((parent as GuidItem).Guid);
            }
            return tmp;
        }

        /// <summary>
        /// Loads the configured target folder; if that query throws, the folder path is created,
        /// then the file is added with overwrite on and its server-relative URL is returned.
        /// </summary>
        protected override string UploadFile(string filename, Stream fileStream)
        {
            Folder folder = LoadParentFolder(null);
            _clientContext.Load(folder);
            try
            {
                _clientContext.ExecuteQuery();
            }
            catch
            {
                folder = CreateFolder();
            }

            FileCreationInformation fileCreationInformation = new FileCreationInformation();
            fileCreationInformation.ContentStream = fileStream;
            fileCreationInformation.Url = folder.ServerRelativeUrl + "/" + filename;
            fileCreationInformation.Overwrite = true;
            // 3600000 milliseconds gives large uploads up to one hour.
            _clientContext.RequestTimeout = 3600000;
            var uploadFile = folder.Files.Add(fileCreationInformation);
            _clientContext.Load(uploadFile);
            _clientContext.ExecuteQuery();
            return fileCreationInformation.Url;
        }

        /// <summary>
        /// Lists all sites via Graph search "*", ordered by name and following every next-page
        /// link; the Id is each site's web URL passed through TrimStart with the site base URL.
        /// </summary>
        public IList<IStorageItem> ListSites()
        {
            if (!_useGraph)
                throw new NotImplementedException("You have to use Graph API to list sites..");
            var items = new List<IStorageItem>();
            var query = new List<QueryOption>
            {
                new QueryOption("search", "*")
            };
            // Any exception ends the listing and the items gathered so far are returned.
            try
            {
                var result = AsyncHelpers.RunSync(
                    () => _graphClient.Sites
                        .Request(query)
                        .OrderBy("name").GetAsync());
                items.AddRange(result.CurrentPage.Select(e => new BaseStorageItem()
                {
                    Id = e.WebUrl.TrimStart(_spConf.Url),
                    IsDirectory = true,
                    Name = e.DisplayName ?? e.Name
                }));
                while (result.NextPageRequest != null)
                {
                    result = AsyncHelpers.RunSync(() => result.NextPageRequest.GetAsync());
                    items.AddRange(result.CurrentPage.Select(e => new BaseStorageItem()
                    {
                        Id = e.WebUrl.TrimStart(_spConf.Url),
                        IsDirectory = true,
                        Name = e.DisplayName
                    }));
                }
            }
            catch (Exception)
            {
            }
            return items;
        }

        /// <summary>
        /// Walks the path backwards to the deepest existing folder, then creates each missing
        /// segment below it.
        /// </summary>
        private Folder CreateFolder()
        {
            var path = _conf?.Web + _conf.Path;
            path = path.Replace("\\", "/");
            var pathParts = path.Split(new[] { '/' });
            string subPath = path;
            Folder tmp = null;
            var i = pathParts.Length;
            bool found = false;
            // For Web "/sites/a" and Path "/Docs/x/y", the first probe drops "y" and tries
            // "/sites/a/Docs/x"; if that fails it drops "x" and tries "/sites/a/Docs". When the
            // latter exists, i is 4 and the loop below creates "x" and then "y".
            while (!found && i > 0)
            {
                // Each step removes the current last segment and its preceding slash from subPath,
                // decrementing i to that segment's index.
                subPath = subPath.Substring(0, subPath.Length - pathParts[--i].Length - 1);
                tmp = _clientContext.Web.GetFolderByServerRelativeUrl(subPath);
                _clientContext.Load(tmp);
                bool ok = true;
                try
                {
                    _clientContext.ExecuteQuery();
                }
                catch
                {
                    ok = false;
                }

                if (ok)
                {
                    found = true;
                }
            }

            if (found)
            {
                // Segments from index i onward are created in order, each inside the one just
                // created.
                for (int j = i; j < pathParts.Length; j++)
                    tmp = CreateFolder(tmp, pathParts[j]);
            }
            return tmp;
        }

        /// <summary>
        /// Fetches the file by its GUID together with its author in a single query.
        /// </summary>
        public override StorageItemDetail Detail(IStorageItem item)
        {
            StorageItemDetail detail = null;
            var tmp = _clientContext.Web.GetFileById((item as GuidItem).Guid);
            _clientContext.Load(tmp);
            _clientContext.Load(tmp.Author);
            _clientContext.ExecuteQuery();
            if (tmp != null)
            {
                detail = new StorageItemDetail()
                {
                    Id = item.Id,
                    Title = tmp.Name,
                    Owner = tmp.Author.Title,
                    Created = tmp.TimeCreated
                };
            }
            return detail;
        }

        /// <summary>
        /// Downloads to the temp folder under the file's own name, replacing a file with that name
        /// already there.
        /// </summary>
        public override string DownloadItem(IStorageItem item)
        {
            var file = _clientContext.Web.GetFileById((item as GuidItem).Guid);
            // The stream result is only filled once ExecuteQuery runs, so the copy to disk has to
            // come after it.
            var fileContent = file.OpenBinaryStream();
            _clientContext.RequestTimeout = 3600000;
            _clientContext.Load(file);


            _clientContext.ExecuteQuery();

            string tmpPath = Path.Combine(Path.GetTempPath(), file.Name);
            using (var fs = new FileStream(tmpPath, FileMode.Create))
            {
                fileContent.Value.CopyTo(fs);
            }
            return tmpPath;
        }

        /// <summary>
        /// Adds a subfolder to the parent and loads it with its own query, so the returned folder
        /// has its properties filled.
        /// </summary>
        private Folder CreateFolder(Folder parent, string name)
        {
            var tmp = parent.Folders.Add(name);
            _clientContext.Load(tmp);
            _clientContext.ExecuteQuery();
            return tmp;
        }

        public override IStorageItem CreateFolder(IStorageItem parent, string name)
        {
            var tmp = LoadParentFolder(parent);
            _clientContext.Load(tmp);
            return new GuidItem(CreateFolder(tmp, name));
        }

        /// <summary>
        /// Takes the text after the last '/' and then after the last '\\' as the folder GUID; for
        /// example "Docs/abc\\1234" gives "1234". An empty or null input yields null, meaning the
        /// configured target.
        /// </summary>
        public override IStorageItem ParseParentItem(string input)
        {
            IStorageItem parentItem = null;
            if (!string.IsNullOrEmpty(input))
            {
                string decoded = input.Substring(input.LastIndexOf('/') + 1);
                parentItem = new GuidItem(decoded.Substring(decoded.LastIndexOf('\\') + 1), true);
            }

            return parentItem;
        }

        public override IStorageItem ParseListItem(string id, string parent)
        {
            return new GuidItem(id, false);
        }

        /// <summary>
        /// Overridden with an empty body, so this storage changes nothing on the list item here.
        /// </summary>
        protected override void UpdateAuthorAndEditor(Microsoft.SharePoint.Client.ListItem item)
        {
        }

        /// <summary>
        /// The client context is disposed only in the non-Graph mode.
        /// </summary>
        public override void Disconnect()
        {
            if (!_useGraph)
                _clientContext.Dispose();
        }
    }

    /// <summary>
    /// Holds the fields of the OAuth token response; a non-empty error marks a failed request.
    /// </summary>
    class Token
    {
        public string error { get; set; }
        public string error_description { get; set; }
        public string error_codes { get; set; }
        public string token_type { get; set; }
        public string scope { get; set; }
        public string expires_in { get; set; }
        public string ext_expires_in { get; set; }
        public string expires_on { get; set; }
        public string not_before { get; set; }
        public string resource { get; set; }
        public string access_token { get; set; }
        public string refresh_token { get; set; }
    }

}
