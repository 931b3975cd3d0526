using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using ZenmeBex.PrintingNode;
using ZenmeBex.Tests.Lpd;
using ZenmeBex.Tests.Service;

namespace ZenmeBex.Tests.PrintingNode
{
    /// <summary>
    /// PrintingNodeService as mono-service runs it: OnStart, then OnStop.
    /// </summary>
    internal sealed class TestPrintingNodeService : PrintingNodeService
    {
        public void Start()
        {
            OnStart(new string[0]);
        }

        public void Halt()
        {
            OnStop();
        }
    }

    /// <summary>
    /// The node started against the test web application, which registers it as node 5. Its
    /// HTTPS server can't be reached under Mono (no certificate can be given to HttpListener), so
    /// plain HTTP requests on Url are handed to the node's web server as they come.
    /// </summary>
    public sealed class PrintingNodeFixture : IDisposable
    {
        public const int LpdPort = 18515;

        private readonly TestPrintingNodeService _service = new TestPrintingNodeService();
        private readonly HttpListener _relay = new HttpListener();

        public PrintingNodeFixture()
        {
            Directory.CreateDirectory(Spooler);
            // The node printed on Hall before; it offers it to the client while the server is away.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "used-devices.json"),
                "[{\"Device\":{\"Id\":3,\"Ip\":\"127.0.0.1\",\"Name\":\"Hall\",\"DeliveryType\":\"JetDirect\"},\"LastUsage\":\"" +
                DateTime.Now.ToString("o") + "\"}]");
            WebApp = new WebAppSink(Answer);
            _service.Start();

            var webServer = typeof(PrintingNodeService).GetField("_webServer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_service);
            var process = webServer.GetType().GetMethod("ProcessRequest");
            Url = $"http://127.0.0.1:{ServicesCollection.FreePort()}/";
            _relay.Prefixes.Add(Url);
            _relay.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = _relay.GetContext();
                        ThreadPool.QueueUserWorkItem(e => process.Invoke(webServer, new object[] { context }));
                    }
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    // Dispose closed the relay.
                }
            }) { IsBackground = true }.Start();
            ServicesCollection.WaitFor(LpdPort, true);
        }

        public static string Spooler => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spooler");

        /// <summary>
        /// What the web application answers to Spooler/Accept: "0" accepts the job.
        /// </summary>
        public string AcceptAnswer { get; set; } = "0";

        public string Url { get; }

        internal WebAppSink WebApp { get; }

        public void Dispose()
        {
            _relay.Close();
            _service.Halt();
            _service.Dispose();
            WebApp.Dispose();
        }

        private string Answer(WebAppSink.Call call)
        {
            switch (call.Path.ToLowerInvariant())
            {
                case "api/node":
                    return "{\"Id\":5,\"Hostname\":\"node\",\"Ip\":\"https://127.0.0.1:18264\"}";
                case "spooler/accept":
                    return AcceptAnswer;
                case "api/status":
                    return "\"ok\"";
                default:
                    return null;
            }
        }
    }
}
