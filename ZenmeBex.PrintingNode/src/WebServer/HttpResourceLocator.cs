using System.Collections.Generic;
using System.Net;

namespace ZenmeBex.PrintingNode.WebServer
{
    /// <summary>
    /// Finds the handler of a request by the request's path (the handler's GetName); a path that no
    /// handler has goes to the invalid request handler, which answers 404.
    /// </summary>
    class HttpResourceLocator
    {
        private readonly IDictionary<string, IHttpRequestHandler> _handlers = new Dictionary<string, IHttpRequestHandler>();

        public HttpResourceLocator()
        {
            AddHttpRequestHandler(new InvalidHttpRequestHandler());
        }

        public void AddHttpRequestHandler(IHttpRequestHandler requestHandler)
        {
            _handlers[requestHandler.GetName()] = requestHandler;
        }

        public void HandleContext(HttpListenerContext context)
        {
            IHttpRequestHandler handler;
            if (!_handlers.TryGetValue(context.Request.Url.AbsolutePath, out handler))
            {
                handler = _handlers[InvalidHttpRequestHandler.Name];
            }
            handler.Handle(context);
        }
    }
}
