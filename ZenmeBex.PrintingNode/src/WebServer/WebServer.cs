/*
 * Hosts an HttpListener on one prefix and hands each incoming request to the handlers registered
 * through AddHttpRequestHandler. Listen keeps a fixed number of accept calls pending and runs each
 * accepted request on its own task. Stop cancels the accept loop and closes the listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace ZenmeBex.PrintingNode.WebServer
{
    class WebServer
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly CancellationTokenSource _token = new CancellationTokenSource();
        private readonly HttpResourceLocator _resourceLocator = new HttpResourceLocator();

        public WebServer()
        {
           // Fails at construction rather than at Listen when the platform reports no HttpListener
           // support.
           if (!HttpListener.IsSupported)
           {
              throw new NotSupportedException("Unsupported operating system. Windows XP SP2 or Server 2003 is required at least.");
            }
        }

        public void AddHttpRequestHandler(IHttpRequestHandler requestHandler)
        {
            // All routing state lives in _resourceLocator, which ProcessRequest later uses for
            // every request.
            _resourceLocator.AddHttpRequestHandler(requestHandler);
        }

        public async Task Listen(string prefix, int maxConcurrentRequests)
        {
            _listener.Prefixes.Add(prefix);
            _listener.Start();

            // Keeps exactly maxConcurrentRequests accept calls pending: with 4, four calls wait at
            // once, and each one that completes is replaced. The value must be at least 1, because
            // Task.WhenAny throws on an empty set.
            var requests = new HashSet<Task>();
            for (int i = 0; i < maxConcurrentRequests; ++i)
                requests.Add(_listener.GetContextAsync());

            while (!_token.IsCancellationRequested)
            {
                var t = await Task.WhenAny(requests);
                requests.Remove(t);

                if (t is Task<HttpListenerContext>)
                {
                    // After Stop closes the listener, pending accepts fail, and reading Result
                    // here then throws out of Listen.
                    var context = (t as Task<HttpListenerContext>).Result;
                    // The processing task is not awaited, so the loop goes straight back to
                    // accepting. Any exception from a handler stays on that task.
                    Task.Factory.StartNew(() => ProcessRequest(context));

                    requests.Add(_listener.GetContextAsync());
                }
            }
        }

        public void ProcessRequest(HttpListenerContext context)
        {
            _resourceLocator.HandleContext(context);
        }

        public void Stop()
        {
            // Cancel comes first so the loop condition sees it. Close then ends the accept calls
            // that are still pending.
            _token.Cancel(false);
            _listener.Close();
        }
    }
}
