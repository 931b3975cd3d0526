// Stand-in for WebDAVSharp.Server: the WebDAV server over HttpListener.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Common.Logging;
using WebDAVSharp.Server.MethodHandlers;
using WebDAVSharp.Server.Stores;

namespace WebDAVSharp.Server
{
    /// <summary>
    /// Receives the full local path of a file a client created.
    /// </summary>
    public delegate void FileCreatedHandler(string filename);

    /// <summary>
    /// Serves the store at the listener's prefixes; what it does is logged through Common.Logging.
    /// </summary>
    public class WebDavServer
    {
        private readonly ILog _log;
        private readonly IWebDavStore _store;
        private readonly IDictionary<string, IWebDavMethodHandler> _handlers;

        public WebDavServer(IWebDavStore store)
        {
            _log = LogManager.GetLogger(typeof(WebDavServer));
            _store = store;
            // Only these five handlers are registered, so any other HTTP method gets 405 from
            // Process. WebDAVSharp.Server also registers handlers for DELETE, COPY, MOVE, LOCK and
            // UNLOCK.
            _handlers = new IWebDavMethodHandler[]
            {
                new WebDavOptionsMethodHandler(),
                new WebDavPropfindMethodHandler(),
                new WebDavMkcolMethodHandler(),
                new WebDavGetMethodHandler(),
                new WebDavPutMethodHandler()
            }.ToDictionary(e => e.Name);
        }

        public HttpListener Listener { get; } = new HttpListener();

        public event FileCreatedHandler OnFileCreated;

        public void Start()
        {
            Listener.Start();
            _log.InfoFormat("WebDAV server listening on {0}", string.Join(", ", Listener.Prefixes));
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            Listener.Close();
            _log.Info("WebDAV server stopped.");
        }

        internal void FileCreated(string path)
        {
            OnFileCreated?.Invoke(path);
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    var context = Listener.GetContext();
                    ThreadPool.QueueUserWorkItem(e => Process(context));
                }
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // Stop closed the listener.
            }
        }

        private void Process(HttpListenerContext context)
        {
            int status;
            try
            {
                IWebDavMethodHandler handler;
                status = _handlers.TryGetValue(context.Request.HttpMethod, out handler)
                    ? handler.ProcessRequest(this, context, _store)
                    : (int)HttpStatusCode.MethodNotAllowed;
            }
            catch (Exception e)
            {
                _log.Error(string.Format("WebDAV {0} {1} failed", context.Request.HttpMethod, context.Request.Url), e);
                status = (int)HttpStatusCode.InternalServerError;
            }
            _log.DebugFormat("WebDAV {0} {1}: {2}", context.Request.HttpMethod, context.Request.Url.AbsolutePath, status);
            try
            {
                // A handler that wrote a body has set its status already, and sent it.
                if (context.Response.StatusCode != status)
                {
                    context.Response.StatusCode = status;
                }
                context.Response.Close();
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // The client went away, or the answer was sent already.
            }
        }
    }
}
