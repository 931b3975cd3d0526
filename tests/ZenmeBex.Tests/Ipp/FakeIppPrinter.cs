/*
 * Stands in for an IPP printer during one test. The constructor picks a free loopback port, starts
 * an HttpListener on it and begins waiting for a request on a pool thread straight away. The
 * request is split into its parsed IPP attributes and the document bytes that follow them. Both
 * are handed to the test through the Received task once a fixed success answer has been written
 * back.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ZenmeBex.Ipp;

namespace ZenmeBex.Tests.Ipp
{
    /// <summary>
    /// A local HTTP endpoint that takes one IPP request, keeps its attributes and the document
    /// that follows them, and answers successful-ok with job-id 42.
    /// </summary>
    internal sealed class FakeIppPrinter : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public FakeIppPrinter()
        {
            // Binding a TcpListener to port 0 lets the system choose a free port; it is released
            // again so the HttpListener can claim it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Uri = $"http://127.0.0.1:{port}/ipp/";
            _listener.Prefixes.Add(Uri);
            _listener.Start();
            // Receive blocks in GetContext until the client connects, so a test sends its job
            // first and awaits Received afterwards.
            Received = Task.Run(() => Receive());
        }

        public string Uri { get; }

        public Task<Tuple<IppData, byte[]>> Received { get; }

        private Tuple<IppData, byte[]> Receive()
        {
            var context = _listener.GetContext();
            var body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            body.Position = 0;
            // Parse reads the header and the attribute groups, leaving the stream positioned at
            // the first document byte, so the rest of the stream is the document.
            var request = IppHelper.Parse(body);
            var document = new byte[body.Length - body.Position];
            body.Read(document, 0, document.Length);

            // In an IPP response the operation-id field carries the status code, where 0 is
            // successful-ok; the request id is echoed so the answer matches the request.
            var answer = new IppData { OperationId = 0, RequestId = request.RequestId };
            answer.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Charset, "attributes-charset", "utf-8");
            answer.AddAttribute(IppAttributeGroup.Job, IppAttributeSyntax.Integer, "job-id", "42");
            var bytes = answer.Request();
            context.Response.ContentType = "application/ipp";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
            return Tuple.Create(request, document);
        }

        public void Dispose()
        {
            // Closing the listener frees the port for the next test's printer.
            _listener.Close();
        }
    }
}
