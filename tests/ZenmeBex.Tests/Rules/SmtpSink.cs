/*
 * A one-shot SMTP endpoint for tests. It listens on a free loopback port and, on a background
 * task, answers a single client just enough to collect the message data, which Message yields when
 * the session ends.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ZenmeBex.Tests.Rules
{
    /// <summary>
    /// A local SMTP server that accepts one session and keeps the data of the message it receives.
    /// </summary>
    internal sealed class SmtpSink : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which is read back into Port after Start.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public SmtpSink()
        {
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Message = Task.Run(() => Receive());
        }

        public int Port { get; }

        public Task<string> Message { get; }

        private string Receive()
        {
            using (var client = _listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                var data = new StringBuilder();
                writer.WriteLine("220 sink");
                string line;
                // Every command other than QUIT gets "250 ok", including the end of DATA, which is
                // answered only after the lone "." line.
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                    {
                        writer.WriteLine("354 go on");
                        // Lines up to the terminating "." are kept as the headers and body,
                        // without the dot.
                        while ((line = reader.ReadLine()) != ".")
                        {
                            data.AppendLine(line);
                        }
                    }
                    else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                    {
                        writer.WriteLine("221 bye");
                        break;
                    }
                    writer.WriteLine("250 ok");
                }
                return data.ToString();
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
