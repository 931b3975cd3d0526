// Stand-in for WebDAVSharp.Server: the methods the server answers (RFC 4918): OPTIONS, PROPFIND, MKCOL, GET and PUT.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using WebDAVSharp.Server.Stores;

namespace WebDAVSharp.Server.MethodHandlers
{
    public class WebDavOptionsMethodHandler : IWebDavMethodHandler
    {
        public string Name => "OPTIONS";

        public int ProcessRequest(WebDavServer server, HttpListenerContext context, IWebDavStore store)
        {
            context.Response.AddHeader("DAV", "1");
            // The Allow header lists only the five methods this stub answers. WebDAVSharp.Server
            // also handles DELETE, COPY, MOVE, LOCK and UNLOCK.
            context.Response.AddHeader("Allow", "OPTIONS, PROPFIND, MKCOL, GET, PUT");
            return (int)HttpStatusCode.OK;
        }
    }

    /// <summary>
    /// The properties of a file or folder, and with depth 1 (or no depth) those of a folder's
    /// entries too.
    /// </summary>
    public class WebDavPropfindMethodHandler : IWebDavMethodHandler
    {
        private const string Dav = "DAV:";

        public string Name => "PROPFIND";

        public int ProcessRequest(WebDavServer server, HttpListenerContext context, IWebDavStore store)
        {
            var path = store.MapPath(context.Request.Url.AbsolutePath);
            if (path == null || (!File.Exists(path) && !Directory.Exists(path)))
            {
                return (int)HttpStatusCode.NotFound;
            }

            var href = context.Request.Url.AbsolutePath;
            var output = new MemoryStream();
            using (var xml = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                xml.WriteStartElement("D", "multistatus", Dav);
                Write(xml, href, path);
                if (Directory.Exists(path) && context.Request.Headers["Depth"] != "0")
                {
                    var parent = href.EndsWith("/") ? href : href + "/";
                    foreach (var entry in Directory.EnumerateFileSystemEntries(path).OrderBy(e => e, StringComparer.Ordinal))
                    {
                        Write(xml, parent + Uri.EscapeDataString(Path.GetFileName(entry)), entry);
                    }
                }
                xml.WriteEndElement();
            }

            context.Response.ContentType = "application/xml; charset=utf-8";
            context.Response.StatusCode = 207;
            var body = output.ToArray();
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            return 207;
        }

        private static void Write(XmlWriter xml, string href, string path)
        {
            var directory = Directory.Exists(path);
            var info = directory ? (FileSystemInfo)new DirectoryInfo(path) : new FileInfo(path);
            xml.WriteStartElement("response", Dav);
            xml.WriteElementString("href", Dav, href);
            xml.WriteStartElement("propstat", Dav);
            xml.WriteStartElement("prop", Dav);
            xml.WriteElementString("displayname", Dav, info.Name);
            xml.WriteStartElement("resourcetype", Dav);
            if (directory)
            {
                xml.WriteElementString("collection", Dav, string.Empty);
            }
            xml.WriteEndElement();
            if (!directory)
            {
                xml.WriteElementString("getcontentlength", Dav, ((FileInfo)info).Length.ToString(CultureInfo.InvariantCulture));
            }
            xml.WriteElementString("getlastmodified", Dav, info.LastWriteTimeUtc.ToString("R", CultureInfo.InvariantCulture));
            xml.WriteEndElement();
            xml.WriteElementString("status", Dav, "HTTP/1.1 200 OK");
            xml.WriteEndElement();
            xml.WriteEndElement();
        }
    }

    public class WebDavMkcolMethodHandler : IWebDavMethodHandler
    {
        public string Name => "MKCOL";

        public int ProcessRequest(WebDavServer server, HttpListenerContext context, IWebDavStore store)
        {
            var path = store.MapPath(context.Request.Url.AbsolutePath);
            if (path == null)
            {
                return (int)HttpStatusCode.Forbidden;
            }
            if (File.Exists(path) || Directory.Exists(path))
            {
                return (int)HttpStatusCode.MethodNotAllowed;
            }
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                return (int)HttpStatusCode.Conflict;
            }
            Directory.CreateDirectory(path);
            return (int)HttpStatusCode.Created;
        }
    }

    public class WebDavGetMethodHandler : IWebDavMethodHandler
    {
        public string Name => "GET";

        public int ProcessRequest(WebDavServer server, HttpListenerContext context, IWebDavStore store)
        {
            var path = store.MapPath(context.Request.Url.AbsolutePath);
            if (path == null || !File.Exists(path))
            {
                return (int)HttpStatusCode.NotFound;
            }
            context.Response.ContentType = "application/octet-stream";
            context.Response.StatusCode = (int)HttpStatusCode.OK;
            using (var file = File.OpenRead(path))
            {
                context.Response.ContentLength64 = file.Length;
                file.CopyTo(context.Response.OutputStream);
            }
            return (int)HttpStatusCode.OK;
        }
    }

    /// <summary>
    /// Stores the body as the file; a file that was not there before is reported as created.
    /// </summary>
    public class WebDavPutMethodHandler : IWebDavMethodHandler
    {
        public string Name => "PUT";

        public int ProcessRequest(WebDavServer server, HttpListenerContext context, IWebDavStore store)
        {
            var path = store.MapPath(context.Request.Url.AbsolutePath);
            if (path == null)
            {
                return (int)HttpStatusCode.Forbidden;
            }
            if (Directory.Exists(path))
            {
                return (int)HttpStatusCode.MethodNotAllowed;
            }
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                return (int)HttpStatusCode.Conflict;
            }
            var created = !File.Exists(path);
            using (var file = File.Create(path))
            {
                context.Request.InputStream.CopyTo(file);
            }
            if (created)
            {
                server.FileCreated(path);
            }
            return created ? (int)HttpStatusCode.Created : (int)HttpStatusCode.NoContent;
        }
    }
}
