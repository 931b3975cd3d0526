// Stand-in for Microsoft.SharePoint.Client: a context over a local folder instead of a site.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Net;

namespace Microsoft.SharePoint.Client
{
    /// <summary>
    /// The site http://host/sites/a is the folder ROOT/host/sites/a, where ROOT is the
    /// SHAREPOINT_STUB_DIR environment variable, or a SharePointStub folder in the temp folder.
    /// Objects passed to Load are read from disk by the next ExecuteQuery.
    /// </summary>
    public class ClientContext : IDisposable
    {
        private const string RootSetting = "SHAREPOINT_STUB_DIR";

        private readonly List<ClientObject> _pending = new List<ClientObject>();

        public ClientContext(string webFullUrl)
        {
            if (webFullUrl == null)
                throw new ArgumentNullException("webFullUrl");

            Url = webFullUrl;
            Web = new Web(this, SiteFolder(new Uri(webFullUrl)));
        }

        public string Url { get; private set; }

        /// <summary>Kept for the caller; the local folder needs no sign-in.</summary>
        public ICredentials Credentials { get; set; }

        public Web Web { get; private set; }

        /// <summary>
        /// Queues the object; all its properties are read, whatever retrievals ask for.
        /// </summary>
        public void Load<T>(T clientObject, params Expression<Func<T, object>>[] retrievals) where T : ClientObject
        {
            if (clientObject == null)
                throw new ArgumentNullException("clientObject");

            _pending.Add(clientObject);
        }

        /// <summary>
        /// Reads every queued object; a missing list or field throws ServerException.
        /// </summary>
        public void ExecuteQuery()
        {
            var batch = _pending.ToArray();
            _pending.Clear();

            foreach (var clientObject in batch)
                clientObject.Retrieve();
        }

        public void Dispose()
        {
            _pending.Clear();
        }

        private static string SiteFolder(Uri url)
        {
            var root = Environment.GetEnvironmentVariable(RootSetting);
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Path.GetTempPath(), "SharePointStub");

            var folder = Path.Combine(root, url.Host);
            foreach (var segment in Uri.UnescapeDataString(url.AbsolutePath).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                folder = Path.Combine(folder, segment);

            return folder;
        }
    }
}
