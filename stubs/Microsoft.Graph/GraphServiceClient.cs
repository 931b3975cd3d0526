// Stand-in for Microsoft.Graph: the client, with the sites collection answered from the SharePoint stand-in's folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Microsoft.Graph
{
    /// <summary>
    /// No request leaves the machine. Each request is still given to the authentication provider,
    /// and one that comes back without a bearer token fails with 401 InvalidAuthenticationToken.
    /// </summary>
    public class GraphServiceClient
    {
        public GraphServiceClient(IAuthenticationProvider authenticationProvider)
            : this("https://graph.microsoft.com/v1.0", authenticationProvider)
        {
        }

        public GraphServiceClient(string baseUrl, IAuthenticationProvider authenticationProvider)
        {
            BaseUrl = baseUrl;
            AuthenticationProvider = authenticationProvider;
        }

        public string BaseUrl { get; private set; }

        public IAuthenticationProvider AuthenticationProvider { get; set; }

        public GraphServiceSitesCollectionRequestBuilder Sites
        {
            get { return new GraphServiceSitesCollectionRequestBuilder(this); }
        }

        internal async Task Authenticate(string requestUrl)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
            if (AuthenticationProvider != null)
                await AuthenticationProvider.AuthenticateRequestAsync(request);

            var authorization = request.Headers.Authorization;
            if (authorization == null || !string.Equals(authorization.Scheme, "Bearer", StringComparison.OrdinalIgnoreCase)
                || string.IsNullOrWhiteSpace(authorization.Parameter))
            {
                throw new ServiceException(new Error { Code = "InvalidAuthenticationToken", Message = "Access token is empty." },
                    HttpStatusCode.Unauthorized);
            }
        }
    }

    public class Option
    {
        protected Option(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }

    public class QueryOption : Option
    {
        public QueryOption(string name, string value)
            : base(name, value)
        {
        }
    }

    public class Site
    {
        /// <summary>"host,siteCollectionId,webId", as Graph gives it.</summary>
        public string Id { get; set; }

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string WebUrl { get; set; }

        public DateTimeOffset? CreatedDateTime { get; set; }

        public DateTimeOffset? LastModifiedDateTime { get; set; }
    }

    public class GraphServiceSitesCollectionRequestBuilder
    {
        private readonly GraphServiceClient _client;

        internal GraphServiceSitesCollectionRequestBuilder(GraphServiceClient client)
        {
            _client = client;
        }

        public string RequestUrl
        {
            get { return _client.BaseUrl + "/sites"; }
        }

        public GraphServiceSitesCollectionRequest Request(IEnumerable<Option> options = null)
        {
            return new GraphServiceSitesCollectionRequest(_client, RequestUrl, options);
        }
    }

    /// <summary>
    /// The sites are the site folders of the SharePoint stand-in (SHAREPOINT_STUB_DIR, default
    /// SharePointStub in the temp folder): each host folder is a root site, and each folder under
    /// HOST/sites or HOST/teams is a site. The "search" option filters by name ("*" is all).
    /// </summary>
    public class GraphServiceSitesCollectionRequest
    {
        private const string RootSetting = "SHAREPOINT_STUB_DIR";

        private readonly GraphServiceClient _client;
        private readonly List<Option> _options;
        private string _orderBy;

        internal GraphServiceSitesCollectionRequest(GraphServiceClient client, string requestUrl, IEnumerable<Option> options)
        {
            _client = client;
            RequestUrl = requestUrl;
            _options = options == null ? new List<Option>() : options.ToList();
        }

        public string RequestUrl { get; private set; }

        /// <summary>"name", "displayName" or "webUrl", optionally followed by " desc".</summary>
        public GraphServiceSitesCollectionRequest OrderBy(string value)
        {
            _orderBy = value;
            return this;
        }

        public async Task<IGraphServiceSitesCollectionPage> GetAsync()
        {
            await _client.Authenticate(RequestUrl);

            var search = _options.OfType<QueryOption>()
                .Where(o => string.Equals(o.Name, "search", StringComparison.OrdinalIgnoreCase) || string.Equals(o.Name, "$search", StringComparison.OrdinalIgnoreCase))
                .Select(o => o.Value.Trim('"'))
                .FirstOrDefault();

            IEnumerable<Site> sites = ReadSites();
            // The search is a plain case-insensitive substring match on the site's name or display
            // name, which are the same here, while Graph runs the search on its own service.
            if (!string.IsNullOrEmpty(search) && search != "*")
                sites = sites.Where(s => s.Name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0
                    || s.DisplayName.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0);

            if (!string.IsNullOrEmpty(_orderBy))
            {
                var parts = _orderBy.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Func<Site, string> key;
                switch (parts[0].ToLowerInvariant())
                {
                    case "name": key = s => s.Name; break;
                    case "displayname": key = s => s.DisplayName; break;
                    case "weburl": key = s => s.WebUrl; break;
                    default:
                        throw new ServiceException(new Error { Code = "invalidRequest", Message = "Unsupported $orderby: " + _orderBy }, HttpStatusCode.BadRequest);
                }
                sites = parts.Length > 1 && string.Equals(parts[1], "desc", StringComparison.OrdinalIgnoreCase)
                    ? sites.OrderByDescending(key, StringComparer.OrdinalIgnoreCase)
                    : sites.OrderBy(key, StringComparer.OrdinalIgnoreCase);
            }

            return new GraphServiceSitesCollectionPage(sites.ToList());
        }

        private static List<Site> ReadSites()
        {
            var root = Environment.GetEnvironmentVariable(RootSetting);
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Path.GetTempPath(), "SharePointStub");

            var sites = new List<Site>();
            if (!Directory.Exists(root))
                return sites;

            foreach (var hostFolder in Directory.EnumerateDirectories(root))
            {
                var host = Path.GetFileName(hostFolder);
                sites.Add(ToSite(host, hostFolder, string.Empty, host));
                foreach (var managedPath in new[] { "sites", "teams" })
                {
                    var parent = Path.Combine(hostFolder, managedPath);
                    if (!Directory.Exists(parent))
                        continue;
                    foreach (var siteFolder in Directory.EnumerateDirectories(parent))
                    {
                        var name = Path.GetFileName(siteFolder);
                        sites.Add(ToSite(host, siteFolder, "/" + managedPath + "/" + name, name));
                    }
                }
            }
            return sites;
        }

        private static Site ToSite(string host, string folder, string path, string name)
        {
            var url = "https://" + host + path;
            // Graph gives the IDs and times that SharePoint keeps for each site; here the two
            // GUIDs come from MD5 of the lowercased URL, so a URL gives the same GUIDs on every
            // call whatever its case, and the times are the folder's creation and last write
            // times.
            return new Site
            {
                Id = string.Format("{0},{1},{2}", host, GuidOf("site:" + url), GuidOf("web:" + url)),
                Name = name,
                DisplayName = name,
                WebUrl = url,
                CreatedDateTime = new DateTimeOffset(Directory.GetCreationTime(folder)),
                LastModifiedDateTime = new DateTimeOffset(Directory.GetLastWriteTime(folder))
            };
        }

        private static Guid GuidOf(string text)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToLowerInvariant())));
        }
    }

    public interface IGraphServiceSitesCollectionPage
    {
        IList<Site> CurrentPage { get; }

        /// <summary>Always null: every site comes in the first page.</summary>
        GraphServiceSitesCollectionRequest NextPageRequest { get; }
    }

    internal class GraphServiceSitesCollectionPage : IGraphServiceSitesCollectionPage
    {
        internal GraphServiceSitesCollectionPage(IList<Site> sites)
        {
            CurrentPage = sites;
        }

        public IList<Site> CurrentPage { get; private set; }

        public GraphServiceSitesCollectionRequest NextPageRequest { get { return null; } }
    }
}
