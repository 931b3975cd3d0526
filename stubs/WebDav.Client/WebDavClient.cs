// Stand-in for WebDav.Client: a WebDAV client (PROPFIND, MKCOL, GET, PUT) that talks to a real server over HTTP.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace WebDav
{
    public class WebDavClientParams
    {
        public WebDavClientParams()
        {
            PreAuthenticate = true;
            DefaultRequestHeaders = new Dictionary<string, string>();
        }

        /// <summary>Relative request addresses are resolved against it, as HttpClient does.</summary>
        public Uri BaseAddress { get; set; }

        public ICredentials Credentials { get; set; }

        public bool UseDefaultCredentials { get; set; }

        public bool PreAuthenticate { get; set; }

        public TimeSpan? Timeout { get; set; }

        public IDictionary<string, string> DefaultRequestHeaders { get; set; }
    }

    public interface IWebDavClient : IDisposable
    {
        Task<PropfindResponse> Propfind(string requestUri);

        Task<WebDavResponse> Mkcol(string requestUri);

        Task<WebDavStreamResponse> GetRawFile(string requestUri);

        Task<WebDavResponse> PutFile(string requestUri, Stream stream);

        Task<WebDavResponse> PutFile(string requestUri, Stream stream, string contentType);
    }

    /// <summary>
    /// HTTP status codes come back in the response (IsSuccessful, StatusCode); only a failure to
    /// reach the server throws (HttpRequestException), as with the real library.
    /// </summary>
    public class WebDavClient : IWebDavClient
    {
        private static readonly XNamespace Dav = "DAV:";
        private static readonly HttpMethod PropfindMethod = new HttpMethod("PROPFIND");
        private static readonly HttpMethod MkcolMethod = new HttpMethod("MKCOL");

        private readonly HttpClient _client;

        public WebDavClient()
            : this(new WebDavClientParams())
        {
        }

        public WebDavClient(WebDavClientParams @params)
        {
            if (@params == null)
                throw new ArgumentNullException("params");

            var handler = new HttpClientHandler
            {
                PreAuthenticate = @params.PreAuthenticate,
                UseDefaultCredentials = @params.UseDefaultCredentials
            };
            if (@params.Credentials != null)
                handler.Credentials = @params.Credentials;

            _client = new HttpClient(handler, true) { BaseAddress = @params.BaseAddress };
            if (@params.Timeout.HasValue)
                _client.Timeout = @params.Timeout.Value;
            foreach (var header in @params.DefaultRequestHeaders ?? new Dictionary<string, string>())
                _client.DefaultRequestHeaders.TryAddWithoutValidation(header.Key, header.Value);
        }

        /// <summary>Depth 1 allprop: the resource and, for a collection, its members.</summary>
        public async Task<PropfindResponse> Propfind(string requestUri)
        {
            var request = new HttpRequestMessage(PropfindMethod, requestUri);
            request.Headers.Add("Depth", "1");
            request.Content = new StringContent(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><D:propfind xmlns:D=\"DAV:\"><D:allprop/></D:propfind>",
                Encoding.UTF8, "application/xml");

            using (var response = await _client.SendAsync(request).ConfigureAwait(false))
            {
                var resources = new List<WebDavResource>();
                if ((int)response.StatusCode == 207)
                {
                    // Read as bytes: the XML declares its own encoding, and some servers quote the
                    // charset of the Content-Type (charset="utf-8"), which ReadAsString refuses.
                    var body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    resources = ParseMultistatus(body);
                }
                return new PropfindResponse((int)response.StatusCode, response.ReasonPhrase, resources);
            }
        }

        public async Task<WebDavResponse> Mkcol(string requestUri)
        {
            using (var response = await _client.SendAsync(new HttpRequestMessage(MkcolMethod, requestUri)).ConfigureAwait(false))
                return new WebDavResponse((int)response.StatusCode, response.ReasonPhrase);
        }

        public async Task<WebDavStreamResponse> GetRawFile(string requestUri)
        {
            // The whole body is buffered before returning. WebDav.Client's GetRawFile instead
            // hands back a stream that reads from the still-open response, and it sends a
            // "Translate: f" header that this stub omits.
            using (var response = await _client.GetAsync(requestUri).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                return new WebDavStreamResponse((int)response.StatusCode, response.ReasonPhrase, new MemoryStream(content, false));
            }
        }

        public Task<WebDavResponse> PutFile(string requestUri, Stream stream)
        {
            return PutFile(requestUri, stream, "application/octet-stream");
        }

        /// <summary>The stream is read whole first, so the body can be sent again after an authentication challenge.</summary>
        public async Task<WebDavResponse> PutFile(string requestUri, Stream stream, string contentType)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            var buffer = new MemoryStream();
            await stream.CopyToAsync(buffer).ConfigureAwait(false);
            // WebDav.Client wraps the caller's stream in a StreamContent and sends it as it is
            // read, where this stub copies it into memory first.
            var content = new ByteArrayContent(buffer.ToArray());
            content.Headers.ContentType = new MediaTypeHeaderValue(contentType ?? "application/octet-stream");

            using (var response = await _client.PutAsync(requestUri, content).ConfigureAwait(false))
                return new WebDavResponse((int)response.StatusCode, response.ReasonPhrase);
        }

        public void Dispose()
        {
            _client.Dispose();
        }

        private static List<WebDavResource> ParseMultistatus(byte[] body)
        {
            var resources = new List<WebDavResource>();
            XDocument document;
            using (var stream = new MemoryStream(body, false))
                document = XDocument.Load(stream);
            foreach (var response in document.Descendants(Dav + "response"))
            {
                var href = (string)response.Element(Dav + "href") ?? string.Empty;
                var resource = new WebDavResource { Uri = href };

                foreach (var propstat in response.Elements(Dav + "propstat"))
                {
                    var status = (string)propstat.Element(Dav + "status") ?? string.Empty;
                    if (status.IndexOf(" 200", StringComparison.Ordinal) < 0)
                        continue;

                    var prop = propstat.Element(Dav + "prop");
                    if (prop == null)
                        continue;

                    var displayName = (string)prop.Element(Dav + "displayname");
                    if (!string.IsNullOrEmpty(displayName))
                        resource.DisplayName = displayName;

                    var resourceType = prop.Element(Dav + "resourcetype");
                    if (resourceType != null && resourceType.Element(Dav + "collection") != null)
                        resource.IsCollection = true;

                    resource.LastModifiedDate = ParseDate((string)prop.Element(Dav + "getlastmodified")) ?? resource.LastModifiedDate;
                    resource.CreationDate = ParseDate((string)prop.Element(Dav + "creationdate")) ?? resource.CreationDate;
                    resource.ContentType = (string)prop.Element(Dav + "getcontenttype") ?? resource.ContentType;
                    resource.ETag = (string)prop.Element(Dav + "getetag") ?? resource.ETag;

                    long length;
                    if (long.TryParse((string)prop.Element(Dav + "getcontentlength"), NumberStyles.Integer, CultureInfo.InvariantCulture, out length))
                        resource.ContentLength = length;
                }

                if (string.IsNullOrEmpty(resource.DisplayName))
                    resource.DisplayName = NameFromHref(href);

                resources.Add(resource);
            }
            return resources;
        }

        private static string NameFromHref(string href)
        {
            // Only a full URL is cut down to its path: on Mono "/a/b" also parses as an absolute
            // (file) URI, whose path would be escaped a second time.
            var path = href;
            var scheme = href.IndexOf("://", StringComparison.Ordinal);
            if (scheme > 0)
            {
                var pathStart = href.IndexOf('/', scheme + 3);
                path = pathStart < 0 ? string.Empty : href.Substring(pathStart);
            }
            var segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            return segments.Length == 0 ? string.Empty : Uri.UnescapeDataString(segments.Last());
        }

        private static DateTime? ParseDate(string value)
        {
            DateTime date;
            if (!string.IsNullOrEmpty(value) && DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date))
                return date;
            return null;
        }
    }
}
