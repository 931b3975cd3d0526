// Stand-in for WebDav.Client: the responses and resources a WebDAV request gives back.
using System;
using System.Collections.Generic;
using System.IO;

namespace WebDav
{
    public class WebDavResponse
    {
        public WebDavResponse(int statusCode, string description)
        {
            StatusCode = statusCode;
            Description = description;
        }

        public int StatusCode { get; private set; }

        public string Description { get; private set; }

        /// <summary>True for a 2xx status (207 Multi-Status included).</summary>
        public virtual bool IsSuccessful
        {
            get { return StatusCode >= 200 && StatusCode <= 299; }
        }

        public override string ToString()
        {
            return string.Format("WebDAV response - StatusCode: {0}, Description: {1}", StatusCode, Description);
        }
    }

    public class PropfindResponse : WebDavResponse
    {
        public PropfindResponse(int statusCode, string description, IReadOnlyCollection<WebDavResource> resources)
            : base(statusCode, description)
        {
            Resources = resources;
        }

        /// <summary>In the server's order; servers list the requested resource first.</summary>
        public IReadOnlyCollection<WebDavResource> Resources { get; private set; }
    }

    /// <summary>The body of a GET, read whole into memory.</summary>
    public class WebDavStreamResponse : WebDavResponse, IDisposable
    {
        public WebDavStreamResponse(int statusCode, string description, Stream stream)
            : base(statusCode, description)
        {
            Stream = stream;
        }

        public Stream Stream { get; private set; }

        public void Dispose()
        {
            if (Stream != null)
                Stream.Dispose();
        }
    }

    public class WebDavResource
    {
        /// <summary>The href the server gave (usually an absolute path, still percent-encoded).</summary>
        public string Uri { get; set; }

        /// <summary>
        /// The DAV:displayname property; servers that do not give it (Apache mod_dav, for one) get
        /// the last segment of the href, decoded, so a resource always has a name.
        /// </summary>
        public string DisplayName { get; set; }

        public bool IsCollection { get; set; }

        public DateTime? LastModifiedDate { get; set; }

        public DateTime? CreationDate { get; set; }

        public long? ContentLength { get; set; }

        public string ContentType { get; set; }

        public string ETag { get; set; }
    }
}
