// Stand-in for Microsoft.SharePoint.Client: a context over a local folder instead of a site.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;

namespace Microsoft.SharePoint.Client
{
    /// <summary>
    /// The site http://host/sites/a is the folder ROOT/host/sites/a, where ROOT is the
    /// SHAREPOINT_STUB_DIR environment variable, or a SharePointStub folder in the temp folder
    /// (see SiteStore for the layout). Loads, queries and changes are queued and done in order by
    /// the next ExecuteQuery; the first that fails throws and drops the rest of the batch.
    /// </summary>
    public class ClientContext : IDisposable
    {
        private const string RootSetting = "SHAREPOINT_STUB_DIR";

        private readonly List<Action> _pending = new List<Action>();

        public ClientContext(string webFullUrl)
        {
            if (webFullUrl == null)
                throw new ArgumentNullException("webFullUrl");

            Url = webFullUrl;
            var url = new Uri(webFullUrl);
            HostFolder = Path.Combine(Root, url.Host);
            var path = Uri.UnescapeDataString(url.AbsolutePath).TrimEnd('/');
            WebServerRelativeUrl = path.Length == 0 ? "/" : path;
            Web = new Web(this, SiteFolder(url));
            RequestTimeout = 180000;
        }

        public string Url { get; private set; }

        /// <summary>Kept for the caller; the local folder needs no sign-in. Windows credentials name the uploading user.</summary>
        public ICredentials Credentials { get; set; }

        public ClientAuthenticationMode AuthenticationMode { get; set; }

        /// <summary>In milliseconds; kept for the caller.</summary>
        public int RequestTimeout { get; set; }

        public Web Web { get; private set; }

        /// <summary>
        /// Raised by each ExecuteQuery (and SaveBinaryDirect) before it runs. A handler may set an
        /// Authorization header; a bearer header without a token fails with (401) Unauthorized.
        /// </summary>
        public event EventHandler<WebRequestEventArgs> ExecutingWebRequest;

        internal string HostFolder { get; private set; }

        internal string WebServerRelativeUrl { get; private set; }

        /// <summary>
        /// Queues the object; all its properties are read, whatever retrievals ask for.
        /// </summary>
        public void Load<T>(T clientObject, params Expression<Func<T, object>>[] retrievals) where T : ClientObject
        {
            if (clientObject == null)
                throw new ArgumentNullException("clientObject");

            _pending.Add(clientObject.Retrieve);
        }

        /// <summary>The result is filled by the next ExecuteQuery (empty until then).</summary>
        public IEnumerable<T> LoadQuery<T>(IQueryable<T> clientObjects) where T : ClientObject
        {
            if (clientObjects == null)
                throw new ArgumentNullException("clientObjects");

            var result = new QueryResult<T>();
            _pending.Add(() => result.Fill(clientObjects.ToList()));
            return result;
        }

        /// <summary>
        /// Runs every queued load and change; a missing list, field, file or folder throws
        /// ServerException.
        /// </summary>
        public void ExecuteQuery()
        {
            var batch = _pending.ToArray();
            _pending.Clear();
            if (batch.Length == 0)
                return;

            Authorize();
            foreach (var action in batch)
                action();
        }

        public void Dispose()
        {
            _pending.Clear();
        }

        internal void AddAction(Action action)
        {
            _pending.Add(action);
        }

        internal void Authorize()
        {
            var executor = new WebRequestExecutor(Url.TrimEnd('/') + "/_vti_bin/client.svc/ProcessQuery");
            var handler = ExecutingWebRequest;
            if (handler != null)
                handler(this, new WebRequestEventArgs(executor));

            var authorization = executor.RequestHeaders[HttpRequestHeader.Authorization];
            if (authorization != null)
            {
                var parts = authorization.Trim().Split(new[] { ' ' }, 2);
                if (parts.Length < 2 || string.IsNullOrWhiteSpace(parts[1]))
                    throw new WebException("The remote server returned an error: (401) Unauthorized.", WebExceptionStatus.ProtocolError);
            }
        }

        private static string Root
        {
            get
            {
                var root = Environment.GetEnvironmentVariable(RootSetting);
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Path.GetTempPath(), "SharePointStub");
                return root;
            }
        }

        private static string SiteFolder(Uri url)
        {
            var folder = Path.Combine(Root, url.Host);
            foreach (var segment in Uri.UnescapeDataString(url.AbsolutePath).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                folder = Path.Combine(folder, segment);

            return folder;
        }

        private class QueryResult<T> : IEnumerable<T>
        {
            private List<T> _items = new List<T>();

            internal void Fill(List<T> items)
            {
                _items = items;
            }

            public IEnumerator<T> GetEnumerator()
            {
                return _items.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
